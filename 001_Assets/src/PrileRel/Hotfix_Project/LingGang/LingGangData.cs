/*
 * Holds the player's LingGang state and answers two kinds of question: whether a skill can be
 * unlocked or raised, and which red points should show. The state is level, exp, step, value,
 * unspent points, learned skills and XuLing ids. Init rebuilds all of it from server data after
 * CleanUp. AddSkillData, UpdateUnUsedPoint, ResetLingGangSkill and the two XuLing sync methods
 * then apply incremental updates. Skill checks compare unspent points and prerequisite skill
 * levels with LingGangSkillBase rows. Training and step red points compare level, exp and backpack
 * items with LingGangBase and LingGangStepBase rows. CanShowLingGangRedPoint is the OR of the
 * group checks.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class LingGangData
{
    private int m_nLingGangLevel;
    private long m_lLingGangExp;
    private int m_nLingGangStepLevel;
    private int m_nLingGangStepExp;
    private long m_nLingGangValue;
    private List<SMDLingGangSkillData> m_lstSkillData;
    private int m_UnusePoint;
    private int m_lastLearnSkillId;

    /// <summary>
    /// Each entry encodes type * 100000 + level, which GetLGXuLingTypeById and GetLGXuLingCurLv
    /// decode.
    /// </summary>
    List<int> m_LGXuLingIdList;
    /// <summary>
    /// Set by both sync methods from the server's LingWu count; IsRedShow compares it with LingWu
    /// CostPoint.
    /// </summary>
    public int LGXuLingLoseCount
    {
        get;
        private set;
    }
    /// <summary>
    /// Id difference from the last level-up of a matching type. Example: 300005 to 300007 gives 2.
    /// </summary>
    public int LGXuLingDiffLv
    {
        get;
        private set;
    }
    public int LastLearnSkillId
    {
        get { return m_lastLearnSkillId; }
        set { m_lastLearnSkillId = value; }
    }

    public int UnusePoint => m_UnusePoint;

    public int LingGangLevel
    {
        get => m_nLingGangLevel;
        set => m_nLingGangLevel = value;
    }

    public long LingGangExp
    {
        get => m_lLingGangExp;
        set => m_lLingGangExp = value;
    }

    public int LingGangStepLevel
    {
        get => m_nLingGangStepLevel;
        set => m_nLingGangStepLevel = value;
    }

    public int LingGangStepExp
    {
        get => m_nLingGangStepExp;
        set => m_nLingGangStepExp = value;
    }

    public long LingGangValue
    {
        get => m_nLingGangValue;
        set => m_nLingGangValue = value;
    }

    public List<SMDLingGangSkillData> SkillData => m_lstSkillData;

    /// <summary>
    /// The lists are created before CleanUp is called because CleanUp clears them.
    /// </summary>
    public LingGangData()
    {
        m_lstSkillData = new List<SMDLingGangSkillData>();
        m_LGXuLingIdList = new List<int>();
        CleanUp();
    }

    public void CleanUp()
    {
        m_nLingGangLevel = 0;
        m_lLingGangExp = 0;
        m_nLingGangStepLevel = 0;
        m_nLingGangStepExp = 0;
        m_nLingGangValue = 0;
        m_UnusePoint = 0;
        // The last learned skill id resets to 1, not 0.
        m_lastLearnSkillId = 1;
        m_lstSkillData.Clear();
        m_LGXuLingIdList.Clear();
    }

    /// <summary>
    /// Always clears first. A null message therefore leaves the object fully reset, and a repeated
    /// Init never duplicates skills.
    /// </summary>
    public void Init(SMDLingGangData data)
    {
        CleanUp();
        if (data == null)
        {
            return;
        }
        m_nLingGangLevel = data.LingGangLevel;
        m_lLingGangExp = data.LingGangExp;
        m_nLingGangStepLevel = data.LingGangStepLevel;
        m_nLingGangStepExp = data.LingGangStepExp;
        m_nLingGangValue = data.LingGangValue;
        m_lstSkillData.AddRange(data.SkillList);
        m_UnusePoint = data.UnUsePoint;
        m_lastLearnSkillId = data.LastLevelUpId;
    }

    /// <summary>
    /// Upserts by Id. An existing entry keeps its own object and takes only the new Level; an
    /// unknown id is appended. In both cases vData.Id becomes the last learned skill.
    /// </summary>
    public void AddSkillData(SMDLingGangSkillData vData)
    {
        bool isFind = false;
        for (int i = 0; i < m_lstSkillData.Count; i++)
        {
            SMDLingGangSkillData tmp = m_lstSkillData[i];
            if (tmp.Id == vData.Id)
            {
                tmp.Level = vData.Level;
                isFind = true;
                break;
            }
        }
        if (!isFind)
        {
            m_lstSkillData.Add(vData);
        }
        m_lastLearnSkillId = vData.Id;
    }

    public SMDLingGangSkillData GetSkillDataById(int nId)
    {
        for (int i = 0; i < m_lstSkillData.Count; i++)
        {
            SMDLingGangSkillData tmp = m_lstSkillData[i];
            if (tmp.Id == nId)
            {
                return tmp;
            }
        }

        return null;
    }

    public void UpdateUnUsedPoint(int point)
    {
        m_UnusePoint = point;
    }

    private void CleanSkillValue()
    {
        m_UnusePoint = 0;
        m_lstSkillData.Clear();
    }

    /// <summary>
    /// Drops every learned skill, then sets unspent points to the given value.
    /// </summary>
    public void ResetLingGangSkill(int point)
    {
        CleanSkillValue();
        m_UnusePoint = point;
    }

    /// <summary>
    /// Unlocking needs three things: at least one unspent point, a matching MenPai when the row
    /// sets one above 0, and a total level across the listed prerequisite skills of at least
    /// UnLockValue. Unlearned prerequisites count as 0. Example: prerequisites at levels 2 and 3
    /// sum to 5, which fails an UnLockValue of 6.
    /// </summary>
    public bool CanUnlock(int nId, bool isShowTips = false)
    {
        if (m_UnusePoint <= 0)
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(MessageTipManager.EMessageTipId.ELingGang_PointNoEnough);
            }
            return false;
        }

        FB_LingGangSkillBase nDataBase = FB_LingGangSkillBaseProvider.Instance.GetDataById(nId);
        if (nDataBase == null)
        {
            return false;
        }

        if( nDataBase.MenPai > 0)
        {
            if (nDataBase.MenPai != GameManager.gameManager.PlayerDataPool.AttrData.MenPai)
            {
                return false;
            }
        }

        int currValue = 0;
        for (int i = 0; i < nDataBase.UnLockIdListLength; i++)
        {
            // Negative entries in the prerequisite list are skipped.
            if (nDataBase.GetUnLockIdList(i) >= 0)
            {
                SMDLingGangSkillData nData = GetSkillDataById(nDataBase.GetUnLockIdList(i));
                if (nData != null)
                {
                    currValue += nData.Level;
                }
            }
        }

        if(currValue < nDataBase.UnLockValue)
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(MessageTipManager.EMessageTipId.ELingGang_NoEnough);
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Having no points fails with the FullPoint tip. An unlearned skill falls through to
    /// CanUnlock, which shows its own tips. A learned skill fails once it reaches MaxLevel.
    /// </summary>
    public bool CanLevelUp(int nId, bool isShowTips = false)
    {
        if (m_UnusePoint <= 0)
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(MessageTipManager.EMessageTipId.ELingGang_FullPoint);
            }
            return false;
        }
        SMDLingGangSkillData nData = GetSkillDataById(nId);
        if(nData == null)
        {
            return CanUnlock(nId, isShowTips);
        }
        
        FB_LingGangSkillBase nDataBase = FB_LingGangSkillBaseProvider.Instance.GetDataById(nId);
        if (nDataBase == null)
        {
            return false;
        }

        if(nData.Level >= nDataBase.MaxLevel)
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(MessageTipManager.EMessageTipId.ELingGang_MaxLevel);
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Ignores unspent points. A learned skill needs only its table row; an unlearned one must pass
    /// CanUnlockEffect.
    /// </summary>
    public bool CanShowEffect(int nId)
    {
        SMDLingGangSkillData nData = GetSkillDataById(nId);
        if (nData == null)
        {
            return CanUnlockEffect(nId);
        }

        FB_LingGangSkillBase nDataBase = FB_LingGangSkillBaseProvider.Instance.GetDataById(nId);
        if (nDataBase == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Applies the same MenPai and prerequisite-level rules as CanUnlock, without the point check
    /// or tips.
    /// </summary>
    private bool CanUnlockEffect(int nId)
    {
        FB_LingGangSkillBase nDataBase = FB_LingGangSkillBaseProvider.Instance.GetDataById(nId);
        if (nDataBase == null)
        {
            return false;
        }

        if (nDataBase.MenPai > 0)
        {
            if (nDataBase.MenPai != GameManager.gameManager.PlayerDataPool.AttrData.MenPai)
            {
                return false;
            }
        }

        int currValue = 0;
        for (int i = 0; i < nDataBase.UnLockIdListLength; i++)
        {
            if (nDataBase.GetUnLockIdList(i) >= 0)
            {
                SMDLingGangSkillData nData = GetSkillDataById(nDataBase.GetUnLockIdList(i));
                if (nData != null)
                {
                    currValue += nData.Level;
                }
            }
        }

        if (currValue < nDataBase.UnLockValue)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Scans every skill row and stops at the first one CanLevelUp accepts, with tips off.
    /// </summary>
    public bool CanAnyLevelUp()
    {
        bool isFind = false;
        List<FB_LingGangSkillBase> nDataBase = FB_LingGangSkillBaseProvider.Instance.ListData;
        for(int i = 0; i < nDataBase.Count; i++)
        {
            if (CanLevelUp(nDataBase[i].ID))
            {
                isFind = true;
                break;
            }
        }

        return isFind;
    }

    /// <summary>
    /// Same scan as CanAnyLevelUp, but it also requires at least 5 unspent points.
    /// </summary>
    public bool CanShowCombatUpBtn()
    {
        bool isFind = false;
        List<FB_LingGangSkillBase> nDataBase = FB_LingGangSkillBaseProvider.Instance.ListData;
        for (int i = 0; i < nDataBase.Count; i++)
        {
            if (CanLevelUp(nDataBase[i].ID))
            {
                isFind = true;
                break;
            }
        }

        return isFind && UnusePoint >= 5;
    }

    public bool CanShowLingGangRedPoint()
    {
        return CanShowLingGangTrainRedPoint() ||
            CanShowLingGangSetUpRedPoint() || CanShowSkillLevelUpRedPoint() ||
            CanShowLGXuLingRedPoint();
    }

    public bool CanShowLingGangTrainRedPoint()
    {
        return CanShowLevelUpRedPoint() || CanShowLingGangZhiYuanRedPoint();
    }

    /// <summary>
    /// A step row whose Star is 8 shows only the TuPo red point; any other row counts either the
    /// step-up check or the decompose check.
    /// </summary>
    public bool CanShowLingGangSetUpRedPoint()
    {
        FB_LingGangStepBase nStep = FB_LingGangStepBaseProvider.Instance.GetDataById(LingGangStepLevel);
        if (nStep == null)
        {
            return false;
        }

        if (nStep.Star == 8)
        {
            return CanShowTuPoRedPoint();
        }
        return CanShowStepUpRedPoint() || CanShowFenJieRedPoint();
    }

    /// <summary>
    /// 升级红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowLevelUpRedPoint()
    {
        FB_LingGangBase nData = FB_LingGangBaseProvider.Instance.GetDataById(m_nLingGangLevel);
        if (nData == null)
        {
            return false;
        }
        
        // No red point at the last level, meaning no row exists for level+1.
        if(FB_LingGangBaseProvider.Instance.GetDataById(m_nLingGangLevel + 1) == null)
        {
            return false;
        }

        // Holding any of the items set in client config rows 5700, 5701 and 5702 shows the red
        // point whatever the exp. The pooled list is recycled before either return.
        List<int> idList = MyListPool<int>.Get();
        idList.Add(FB_ClientConfigProvider.Instance.GetDataById(5700).Param);
        idList.Add(FB_ClientConfigProvider.Instance.GetDataById(5701).Param);
        idList.Add(FB_ClientConfigProvider.Instance.GetDataById(5702).Param);
        bool isFind = false;
        for (int i = 0; i < 3; i++)
        {
            if (GameManager.gameManager.PlayerDataPool.m_oBackPack.GetItemCountByDataId(idList[i]) > 0)
            {
                isFind = true;
                break;
            }
        }
        MyListPool<int>.Recycle(idList);
        if (isFind)
        {
            return isFind;
        }

        // Without those items, exp must reach the current level row's Exp.
        if (m_lLingGangExp < nData.Exp)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 灵根之源红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowLingGangZhiYuanRedPoint()
    {
        List<FB_PetSoulStone> petSoulStones = FB_PetSoulStoneProvider.Instance.ListData;
        for(int i = 0; i < petSoulStones.Count; i++)
        {
            // 类型为3的是灵根
            if(petSoulStones[i].Type == 3 && GameManager.gameManager.PlayerDataPool.PetSoulStoneData.CanLevelUp(petSoulStones[i].Id))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Step-up needs three things: a next step row, step exp at the current row's Exp, and LingGang
    /// level at its UnLockLevel.
    /// </summary>
    public bool CanShowStepUpRedPoint()
    {
        FB_LingGangStepBase nData = FB_LingGangStepBaseProvider.Instance.GetDataById(LingGangStepLevel);
        if (nData == null)
        {
            return false;
        }

        if (FB_LingGangStepBaseProvider.Instance.GetDataById(LingGangStepLevel + 1) == null)
        {
            return false;
        }

        if (LingGangStepExp < nData.Exp)
        {
            return false;
        }

        if (LingGangLevel < nData.UnLockLevel)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Shows while a next step exists and the backpack holds any item whose UseLogicId is 60. Null
    /// items and items with no table row are logged and skipped.
    /// </summary>
    public bool CanShowFenJieRedPoint()
    {
        if (FB_LingGangStepBaseProvider.Instance.GetDataById(LingGangStepLevel + 1) == null)
        {
            return false;
        }

        List<Games.Item.CItem> nPackList = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        for(int i = 0; i < nPackList.Count; i++)
        {
            if(nPackList[i] == null)
            {
                LogModule.DebugLog($"###1  CanShowFenJieRedPoint: {i}");
                continue;
            }
            if (nPackList[i].GetCommonItemTab == null)
            {
                LogModule.DebugLog($"###2  CanShowFenJieRedPoint: {i}  {nPackList[i].ItemId}");
                continue;
            }

            if(nPackList[i].GetCommonItemTab.UseLogicId == 60)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only a step row with Star 8 that has a next step row qualifies, and the backpack must then
    /// hold UnLockItemNum of UnLockItem.
    /// </summary>
    public bool CanShowTuPoRedPoint()
    {
        FB_LingGangStepBase nData = FB_LingGangStepBaseProvider.Instance.GetDataById(LingGangStepLevel);
        if (nData == null)
        {
            return false;
        }

        if(nData.Star == 8)
        {
            // 这是突破红点了
            if(FB_LingGangStepBaseProvider.Instance.GetDataById(LingGangStepLevel + 1) == null)
            {
                return false;
            }

            if(GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nData.UnLockItem) >= nData.UnLockItemNum)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same test as CanAnyLevelUp: true at the first skill row that CanLevelUp accepts.
    /// </summary>
    public bool CanShowSkillLevelUpRedPoint()
    {
        List<FB_LingGangSkillBase> nDataBase = FB_LingGangSkillBaseProvider.Instance.ListData;
        for (int i = 0; i < nDataBase.Count; i++)
        {
            if (CanLevelUp(nDataBase[i].ID))
            {
                return true;
            }
        }
        return false;
    }

    /*--------------------以下是灵根续灵相关------------------------*/
    public void SyncLGXuLingData(SMDLingGangXuLing xl)
    {
        // The held list becomes xl.XuLingList; the Clear runs on the previously held list, before
        // the replacement.
        m_LGXuLingIdList.Clear();
        m_LGXuLingIdList = xl.XuLingList;
        LGXuLingLoseCount = xl.LingWuCount;
    }

    /// <summary>
    /// For every entry whose type matches vType, replaces the id with vId and records vId minus the
    /// old id.
    /// </summary>
    public void SyncLGXuLingLvUp(int vId, int vType, int vWuCount)
    {
        for (int i = 0; i < m_LGXuLingIdList.Count; i++)
        {
            if (vType == GetLGXuLingTypeById(m_LGXuLingIdList[i]))
            {
                LGXuLingDiffLv = vId - m_LGXuLingIdList[i];
                m_LGXuLingIdList[i] = vId;
            }
        }
        LGXuLingLoseCount = vWuCount;
    }

    /// <summary>
    /// Requires the XuLing function bit. With -1, every held id is tested and the first hit wins.
    /// Otherwise only the current id for vTypeId is tested, and that id is -1 when none is held.
    /// </summary>
    public bool CanShowLGXuLingRedPoint(int vTypeId = -1)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenType.EFOT_灵根续灵))
        {
            return false;
        }

        bool b = false;
        if (vTypeId == -1)
        {
            for (int i = 0; i < m_LGXuLingIdList.Count; i++)
            {
                b = IsRedShow(vTypeId, m_LGXuLingIdList[i]);

                if (b)
                {
                    return true;
                }
            }
        }
        else
        {
            int xlId = GetLGXuLingCurId(vTypeId);
            b = IsRedShow(vTypeId, xlId);
            return b;
        }
       
        return b;
    }

    /// <summary>
    /// Returns the full encoded id for the type, or -1 if none is held.
    /// </summary>
    public int GetLGXuLingCurId(int vType)
    {
        for (int i = 0; i < m_LGXuLingIdList.Count; i++)
        {
            if (vType == GetLGXuLingTypeById(m_LGXuLingIdList[i]))
            {
                return m_LGXuLingIdList[i];
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the level part: 300005 gives 5.
    /// </summary>
    public int GetLGXuLingCurLv(int vType)
    {
        for (int i = 0; i < m_LGXuLingIdList.Count; i++)
        {
            if (vType == GetLGXuLingTypeById(m_LGXuLingIdList[i]))
            {
                return m_LGXuLingIdList[i] % 100000;
            }
        }
        return -1;
    }

    /// <summary>
    /// Finds the largest id of the same type in the XuLing table, or in the LingWu table when isWu,
    /// and reports max once the current id reaches it. If no row of that type exists, maxId stays
    /// -1 and this returns true.
    /// </summary>
    public bool IsLGXuLingMaxLv(int vType, bool isWu)
    {
        int curId = GetLGXuLingCurId(vType);
        int maxId = -1;
        if (!isWu)
        {
            List<FB_LingGangXuLing> nList = FB_LingGangXuLingProvider.Instance.ListData;
            for (int i = 0; i < nList.Count; i++)
            {
                var item = nList[i];
                if (item != null && vType == GetLGXuLingTypeById(item.Id))
                {
                    if (maxId < item.Id)
                        maxId = item.Id;
                }
            }
        }
        else
        {
            List<FB_LingGangLingWuLevelUp> nList = FB_LingGangLingWuLevelUpProvider.Instance.ListData;
            for (int i = 0; i < nList.Count; i++)
            {
                var item = nList[i];
                if (item != null && vType == GetLGXuLingTypeById(item.Id))
                {
                    if (maxId < item.Id)
                        maxId = item.Id;
                }
            }
        }
      
        return curId >= maxId;
    }


    /// <summary>
    /// An id found in the XuLing table needs three things: it is not at max, the current step is at
    /// or above LimitStep (skipped if the step row is missing), and the backpack holds ItemCount of
    /// ItemId. An id not found there is looked up as a LingWu id, which needs not-max and
    /// LGXuLingLoseCount of at least CostPoint.
    /// </summary>
    private bool IsRedShow(int vTypeId, int vXuLingId)
    {
        FB_LingGangXuLing nXLingData;
        FB_LingGangLingWuLevelUp nLingWuData;
        int currXLType = GetLGXuLingTypeById(vXuLingId);
        if (vTypeId == -1 || vTypeId == currXLType)
        {
            nXLingData = FB_LingGangXuLingProvider.Instance.GetDataById(vXuLingId);
            if (nXLingData != null)
            {
                if (IsLGXuLingMaxLv(currXLType, false))
                {
                    return false;
                }

                FB_LingGangStepBase stepBase = FB_LingGangStepBaseProvider.Instance.GetDataById(LingGangStepLevel);
                if (stepBase != null)
                {
                    if (stepBase.Step < nXLingData.LimitStep)
                    {
                        return false;
                    }
                }

                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nXLingData.ItemId) >= nXLingData.ItemCount)
                {
                    return true;
                }
            }
            else
            {
                nLingWuData = FB_LingGangLingWuLevelUpProvider.Instance.GetDataById(vXuLingId);
                if (nLingWuData != null)
                {
                    if (IsLGXuLingMaxLv(currXLType, true))
                    {
                        return false;
                    }

                    if (LGXuLingLoseCount >= nLingWuData.CostPoint)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
    /// <summary>
    /// Integer division: 300005 gives type 3.
    /// </summary>
    private int GetLGXuLingTypeById(int vId)
    {
        return vId / 100000;
    }


}
