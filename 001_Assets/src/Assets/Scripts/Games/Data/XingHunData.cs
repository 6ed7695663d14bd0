/*
 * Keeps the player's XingHun level and unit list, ZhuanJing units and points, and TeZhi bag,
 * equipped and strengthen lists on the client. It combines that state with config tables, the
 * backpack and mission data to produce red-dot flags, merged attribute lists and outgoing network
 * requests. Fill methods replace whole lists by clearing and refilling them, and Update, Add and
 * Del methods patch single entries, so the list objects returned by the getters stay the same
 * instances. Several checks read state through GameManager.gameManager.PlayerDataPool.XingHunData
 * instead of this object, so they see whichever instance the pool holds. The request methods only
 * send messages and change no local state.
 */
using System.Collections.Generic;
using Shark;

public class XingHunData
{
    private int m_XingHunLvl;
    private int m_XingHunExp;
    /// <summary>
    /// Backpack item id whose stack count feeds the level-up red dot in JudgeLevelUpRedPoint.
    /// </summary>
    private const int ExpItemId = 103053000;

    // 星魂唤化
    private List<int> m_XingHunUnitList;

    /// <summary>
    /// Starts at -1 and is overwritten from server data or by the setter and SetXingHunSelectId.
    /// </summary>
    private int m_XingHunSelectId;

    // 星魂转晶
    private List<SMDZhuanJingUnitData> m_ZhuanJingList;
    /// <summary>
    /// Point balance compared against MoneyCost of the next ZhuanJing level-up row.
    /// </summary>
    private int m_ZhuanJingPoint;

    // 特质
    private List<SMDTeZhiItem> m_TeZhiBagList;
    /// <summary>
    /// Items move between this list and m_TeZhiBagList by Guid in UpateTeZhiEquip; the slot an item
    /// fills is the Component of its FB_XingHunItemBase row.
    /// </summary>
    private List<SMDTeZhiItem> m_TeZhiEquipList;
    /// <summary>
    /// One entry per Component holding its strengthen Level; lookups assume at most one entry per
    /// Component and take the first match.
    /// </summary>
    private List<SMDTeZhiStrengthenData> m_TeZhiStrengthenList;
    /// <summary>
    /// Balance compared against MoneyCost of the next TeZhi strengthen row.
    /// </summary>
    private int m_TeZhiPoint;

    public XingHunData()
    {
        m_XingHunLvl = 0;
        m_XingHunExp = 0;
        m_XingHunUnitList = new List<int>();
        m_XingHunSelectId = -1;

        m_ZhuanJingList = new List<SMDZhuanJingUnitData>();
        m_ZhuanJingPoint = 0;

        m_TeZhiBagList = new List<SMDTeZhiItem>();
        m_TeZhiEquipList = new List<SMDTeZhiItem>();
        m_TeZhiStrengthenList = new List<SMDTeZhiStrengthenData>();
        m_TeZhiPoint = 0;
    }

    public int XingHunSelectId
    {
        get { return m_XingHunSelectId; }
        set { m_XingHunSelectId = value; }
    }

    public List<int> XingHunUnitList
    {
        get { return m_XingHunUnitList; }
    }


    public int XingHunExp
    {
        get { return m_XingHunExp; }
    }

    //判断是否激活该星魂
    public bool IsActivityStarSoul(int nId)
    {
        for (int i = 0; i < m_XingHunUnitList.Count; i++)
        {
            if (m_XingHunUnitList[i] == nId)
            {
                return true;
            }
        }

        return false;
    }

    public int XingHunLvl
    {
        get { return m_XingHunLvl; }
    }

    /// <summary>
    /// Red dot for XingHun level-up: true when today's remaining give count is positive or the
    /// backpack holds at least two of ExpItemId. The level is read from the pool's instance, not
    /// from m_XingHunLvl.
    /// </summary>
    public bool JudgeLevelUpRedPoint()
    {
        bool isLevelrred = false;
        bool isExpRed = false;

        int id = GameManager.gameManager.PlayerDataPool.XingHunData.XingHunLvl;
        var fXingHunLevelUp = FB_XingHunLevelUpProvider.Instance.GetDataById(id);
        if (fXingHunLevelUp == null)
        {
            return false;
        }

        // The level row with Step 20 and SubLevel 9 never shows the dot, whatever the counts are.
        if (fXingHunLevelUp.Step == 20 && fXingHunLevelUp.SubLevel == 9)
        {
            return false;
        }

        // Mission data packs a stored value in the hundreds and above, with a count in the last
        // two digits. For example, 1234503 gives count 3 and stored value 12345.
        int nXingHunItemIdGiveCountData =
            GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_XingHun25000013);
        int nXingHunItemIdGiveCount = nXingHunItemIdGiveCountData % 100;
        // If CheckRefreshTime returns something other than the stored value for a daily refresh,
        // the count is treated as 0.
        if (TimeCheckHelp.CheckRefreshTime((nXingHunItemIdGiveCountData / 100),
            ERefreshType.ERT_Day) != nXingHunItemIdGiveCountData / 100)
        {
            nXingHunItemIdGiveCount = 0;
        }

        int nXingHunExpItemIdGiveCountData =
            GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_XingHun25000014);
        int nXingHunExpItemIdGiveCount = nXingHunExpItemIdGiveCountData % 100;
        if (TimeCheckHelp.CheckRefreshTime((nXingHunExpItemIdGiveCountData / 100),
            ERefreshType.ERT_Day) != nXingHunExpItemIdGiveCountData / 100)
        {
            nXingHunExpItemIdGiveCount = 0;
        }

        // Both counts are already reset to 0 when they are stale. For example, item count 3 with
        // exp count 0 gives 3+0-3=0, so there is no dot, while item count 2 gives 1 and the dot
        // shows.
        if (3 + nXingHunExpItemIdGiveCount - nXingHunItemIdGiveCount > 0)
        {
            isLevelrred = true;
        }
        else
        {
            isLevelrred = false;
        }

        int itemCount =
            GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ExpItemId);
        // Strictly greater than 1, so a single item does not light the dot.
        if (itemCount > 1)
        {
            isExpRed = true;
        }
        else
        {
            isExpRed = false;
        }

        return isLevelrred || isExpRed;
    }

    /// <summary>
    /// 判断位面化身主界面的红点
    /// </summary>
    public bool CheckHuanHuaRedPoint()
    {
        int nLvl = GameManager.gameManager.PlayerDataPool.XingHunData.XingHunLvl;

        var vList = FB_XingHunUnitBaseProvider.Instance.ListData;
        for (int i = 0; i < vList.Count; i++)
        {
            var vData = vList[i];
            var vXingHunData = GameManager.gameManager.PlayerDataPool.XingHunData;
            // Groups are compared after integer division by 10. For example, MenPai 23 and row
            // MenPai 21 both give 2 and match.
            if (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 == vData.MenPai / 10 &&
                !vXingHunData.IsActivityStarSoul(vData.ID))
            {
                bool isValid = true;
                for (int n = 0; n < vData.UnLockTypeListLength; n++)
                {
                    int nType = vData.GetUnLockTypeList(n);
                    // Negative type slots are skipped. Types not covered by the switch leave
                    // isValid unchanged, so they never block a unit.
                    if (nType < 0)
                    {
                        continue;
                    }
                    switch (nType)
                    {
                        case (int)EUnLockType.EUnLockType_UnLockXingHunLvl:
                            if (nLvl < vData.GetUnLockParamList(n))
                            {
                                isValid = false;
                            }
                            break;
                        case (int)EUnLockType.EUnLockType_UnLockZhuanJing:
                            if (GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingUnit(vData.GetUnLockParamList(n)) == null)
                            {
                                isValid = false;
                            }
                            break;
                        case (int)EUnLockType.EUnLockType_UnLockBagItem:
                            // This case always uses parameter slots 0 and 1, the item id and the
                            // required count, whatever slot n it is found in.
                            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vData.GetUnLockParamList(0)) < vData.GetUnLockParamList(1))
                            {
                                isValid = false;
                            }
                            break;
                    }

                    // Stops checking this unit's remaining conditions at the first failure and
                    // moves on to the next row.
                    if (!isValid)
                    {
                        break;
                    }
                }

                if (isValid)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Overwrites level, exp, unit list and selection from a server snapshot. The list is cleared
    /// and refilled so that references obtained from XingHunUnitList keep working.
    /// </summary>
    public void FillXingHunData(SMDXingHunData vXingHunData)
    {
        m_XingHunLvl = vXingHunData.Level;
        m_XingHunExp = vXingHunData.Exp;

        XingHunUnitList.Clear();
        XingHunUnitList.AddRange(vXingHunData.XingHunUnitList);
        m_XingHunSelectId = vXingHunData.SelectId;
    }

    public void SetXingHunSelectId(int nId)
    {
        m_XingHunSelectId = nId;
    }

    public int ZhuanJingPoint { get { return m_ZhuanJingPoint; } }

    public List<SMDZhuanJingUnitData> ZhuanJingList { get { return m_ZhuanJingList; } }

    /// <summary>
    /// Replaces the ZhuanJing list contents in place and sets the point balance. No event is fired,
    /// unlike FillTeZhiData.
    /// </summary>
    public void FillZhuanJingData(List<SMDZhuanJingUnitData> vList, int nZhuanJingPoint)
    {
        m_ZhuanJingList.Clear();
        m_ZhuanJingList.AddRange(vList);
        m_ZhuanJingPoint = nZhuanJingPoint;
    }

    public void UpdateZhuanJingPoint(int nPoint)
    {
        m_ZhuanJingPoint = nPoint;
    }

    /// <summary>
    /// An existing entry with the same Id only gets its Level copied, and the passed object is not
    /// stored. An unknown Id is appended as-is.
    /// </summary>
    public void UpdateZhuanJingUnit(SMDZhuanJingUnitData vData)
    {
        bool isFind = false;
        for (int i = 0; i < m_ZhuanJingList.Count; i++)
        {
            if (m_ZhuanJingList[i].Id == vData.Id)
            {
                m_ZhuanJingList[i].Level = vData.Level;
                isFind = true;
                break;
            }
        }

        if (!isFind)
        {
            m_ZhuanJingList.Add(vData);
            // The id checked is MenPai/10*100+1. For example, MenPai 23 gives 201, and learning
            // that unit fires Event_OnLearnStarSoulSkill once, on first add only.
            var nSkillId = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 * 100 + 1;
            if (nSkillId == vData.Id)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_OnLearnStarSoulSkill, null);
            }
        }
    }

    /// <summary>
    /// Returns the stored instance or null, so callers that edit the result change this object's
    /// list.
    /// </summary>
    public SMDZhuanJingUnitData GetZhuanJingUnit(int nId)
    {
        for (int i = 0; i < m_ZhuanJingList.Count; i++)
        {
            if (m_ZhuanJingList[i].Id == nId)
            {
                return m_ZhuanJingList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Resolves each owned unit's Position through the ZhuanJing config table and returns the first
    /// owned unit at nPosition. Units missing from the table are skipped.
    /// </summary>
    public SMDZhuanJingUnitData GetZhuanJingUnitByPosition(int nPosition)
    {
        for (int i = 0; i < m_ZhuanJingList.Count; i++)
        {
            FB_XingHunZhuanJingBase vData = FB_XingHunZhuanJingBaseProvider.Instance.GetDataById(m_ZhuanJingList[i].Id);
            if (vData != null && vData.Position == nPosition)
            {
                return m_ZhuanJingList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns 0 for an unowned Id, the same as an owned unit at level 0.
    /// </summary>
    public int GetZhuanJingLvl(int nId)
    {
        int nLvl = 0;

        for (int i = 0; i < m_ZhuanJingList.Count; i++)
        {
            if (m_ZhuanJingList[i].Id == nId)
            {
                nLvl = m_ZhuanJingList[i].Level;
                break;
            }
        }

        return nLvl;
    }

    /// <summary>
    /// Sum of all owned unit levels. CheckZhuanJingLevelUpRedPoint uses it both as the progress
    /// total and as the row id of the next level-up cost.
    /// </summary>
    public int GetTotalZhuanJingLevel()
    {
        int nLvl = 0;

        for (int i = 0; i < m_ZhuanJingList.Count; i++)
        {
            nLvl = nLvl + m_ZhuanJingList[i].Level;
        }

        return nLvl;
    }

    /// <summary>
    /// Sums MaxLevel over config rows for the player's job group, where ChangeJobId is rounded down
    /// to a multiple of 10. For example, 37 gives 30, and only rows with MenPai exactly 30 count.
    /// </summary>
    private int GetZhuanJingMaxLvl()
    {
        int nLvl = 0;
        int nMenpai = GameManager.gameManager.PlayerDataPool.ChangeJobId / 10 * 10;

        List<FB_XingHunZhuanJingBase> vList = FB_XingHunZhuanJingBaseProvider.Instance.ListData;
        for (int i = 0; i < vList.Count; i++)
        {
            FB_XingHunZhuanJingBase vData = vList[i];
            if (vData.MenPai == nMenpai)
            {
                nLvl = nLvl + vData.MaxLevel;
            }
        }

        return nLvl;
    }

    /// <summary>
    /// True when nPosition is one of the unlock prerequisites of nNextSkillId and the unit owned at
    /// that position has reached the matching unlock value.
    /// </summary>
    public static bool CheckNextSkillLimit(int nPosition, int nNextSkillId)
    {
        var xingHunZhuanJingBase = FB_XingHunZhuanJingBaseProvider.Instance.GetDataById(nNextSkillId);
        if (null == xingHunZhuanJingBase)
        {
            return false;
        }

        for (int i = 0; i < xingHunZhuanJingBase.UnLockIdListLength; i++)
        {
            if (xingHunZhuanJingBase.GetUnLockIdList(i) == nPosition)
            {
                var srmdZhuanJingUnitData =  GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingUnitByPosition(nPosition);
                // An unowned prerequisite position ends the check immediately with false, even if
                // later list slots would match.
                if (null == srmdZhuanJingUnitData)
                {
                    return false;
                }

                // A level below the required value does not return. The loop keeps scanning for
                // another slot naming the same position.
                if (srmdZhuanJingUnitData.Level >= xingHunZhuanJingBase.GetUnLockValueList(i))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Decides whether a ZhuanJing row is unlocked by the levels of units at its prerequisite
    /// positions. Position 1 is always unlocked.
    /// </summary>
    public static bool CheckLastSkillLimit(FB_XingHunZhuanJingBase vData)
    {
        bool isValid = false;
        if (vData.Position == 1)
        {
            return true;
        }

        for (int i = 0; i < vData.UnLockIdListLength; i++)
        {
            int nId = vData.GetUnLockIdList(i);
            if (nId < 0)
            {
                continue;
            }
            SMDZhuanJingUnitData vStarSoulData = GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingUnitByPosition(nId);
            // With UnLockType 2, every listed position must be owned and at level ≥ its value; the
            // first miss returns false. Any other type needs just one position to qualify. In both
            // modes, a list with only negative ids returns false.
            if (vData.UnLockType == 2)
            {
                if (vStarSoulData == null)
                {
                    isValid = false;
                    break;
                }
                else
                {
                    if (vStarSoulData.Level < vData.GetUnLockValueList(i))
                    {
                        isValid = false;
                        break;
                    }
                    else
                    {
                        isValid = true;
                    }
                }
            }
            else
            {
                if (vStarSoulData != null && vStarSoulData.Level >= vData.GetUnLockValueList(i))
                {
                    isValid = true;
                    break;
                }
            }
        }

        return isValid;
    }

    // 转晶是否显示红点
    public bool CheckZhuanJingRedPoint()
    {
        // Both checks always run before the results are combined.
        bool isResolveRed = CheckZhuanJingFenJieRedPoint();
        bool isLevelUpRed = CheckZhuanJingLevelUpRedPoint();

        return isResolveRed || isLevelUpRed;
    }

    // 转晶分解红点
    public bool CheckZhuanJingFenJieRedPoint()
    {
        List<Games.Item.CItem> vList = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i].GetCommonItemTab.UseLogicId == (int)EItemUseLogicId.EItemUseLogicId_StarSoul)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Sends one decompose request carrying all the given item guids. Null or empty input sends
    /// nothing.
    /// </summary>
    public void DecomposeZhuanJingItem(List<long> vList)
    {
        // 如果分解列表为空
        if (vList == null || vList.Count <= 0)
        {
            return;
        }

        CG_ZhuanJingFenJie vNetData = new CG_ZhuanJingFenJie();
        vNetData.ItemGuids.AddRange(vList);
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    // 转晶升级红点
    public bool CheckZhuanJingLevelUpRedPoint()
    {
        int nTotalLvl = GetTotalZhuanJingLevel();
        int nMaxLvl = GetZhuanJingMaxLvl();
        if (nTotalLvl >= nMaxLvl)
        {
            return false;
        }
        FB_XingHunZhuanJingLevelUp vData = FB_XingHunZhuanJingLevelUpProvider.Instance.GetDataById(nTotalLvl);
        // A missing cost row means no dot rather than an error.
        if (vData == null)
        {
            return false;
        }
        if (ZhuanJingPoint >= vData.MoneyCost)
        {
            return true;
        }
        return false;
    }

    // 重置转晶
    public void ResetZhuaning()
    {
        // Request type 1 is sent with no ZhuanJingId. ZhuanJingLevelUp uses type 0 with the id.
        CG_ZhuanJingOpt_Ask vNetData = new CG_ZhuanJingOpt_Ask();
        vNetData.Type = 1;
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    // 转晶升级
    public void ZhuanJingLevelUp(int nId)
    {
        CG_ZhuanJingOpt_Ask vNetData = new CG_ZhuanJingOpt_Ask();
        vNetData.Type = 0;
        vNetData.ZhuanJingId = nId;
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    /// <summary>
    /// True only when the function-open bit is set, the player's occupation row and its
    /// StarSoulSkillId skill row both exist, and a ZhuanJing unit with the derived id is owned.
    /// </summary>
    public bool IsStarSoulSkillLearn()
    {
        // 如果功能已开启
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
                (int)EFunctionOpen.EFunctionOpen_Start))
        {
            int nMenpaiId = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
            FB_OccupationBase vOccupationBase = FB_OccupationBaseProvider.Instance.GetDataById(nMenpaiId);
            if (null == vOccupationBase)
            {
                return false;
            }
            // This skill id is only checked for existence in the skill table. The ownership test
            // below uses a separate id.
            int nSkillId = vOccupationBase.StarSoulSkillId;

            FB_SkillEx vSkillData = FB_SkillExProvider.Instance.GetDataById(nSkillId);

            // 如果技能表中没有找到数据
            if (null == vSkillData)
            {
                return false;
            }

            // 检查是否学习了这个技能
            if (null != ZhuanJingList)
            {
                for (int i = 0; i < ZhuanJingList.Count; i++)
                {
                    SMDZhuanJingUnitData vData = ZhuanJingList[i];
                    // The derived id is MenPai/10*100 plus the ESpecialSkillSub_Physics value, the
                    // same group scheme as UpdateZhuanJingUnit.
                    if (null != vData &&
                        vData.Id == nMenpaiId / 10 * 100 + (int)ESpecialSkill.ESpecialSkillSub_Physics)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    #region 特质接口

    public List<SMDTeZhiItem> TeZhiBagList { get { return m_TeZhiBagList; } }
    public List<SMDTeZhiItem> TeZhiEquipList { get { return m_TeZhiEquipList; } }
    public List<SMDTeZhiStrengthenData> TeZhiStrengthenList { get { return m_TeZhiStrengthenList; } }
    public int TeZhiPoint { get { return m_TeZhiPoint; } }

    /// <summary>
    /// Replaces all three TeZhi lists in place, sets the point balance, then fires
    /// Event_UpdateTeZhiPoint so listeners read the new state.
    /// </summary>
    public void FillTeZhiData(List<SMDTeZhiItem> vBagList, List<SMDTeZhiItem> vEquipList,
        List<SMDTeZhiStrengthenData> vStrengthList, int nTeZhiPoint)
    {
        m_TeZhiBagList.Clear();
        m_TeZhiEquipList.Clear();
        m_TeZhiStrengthenList.Clear();

        m_TeZhiBagList.AddRange(vBagList);
        m_TeZhiEquipList.AddRange(vEquipList);
        m_TeZhiStrengthenList.AddRange(vStrengthList);
        m_TeZhiPoint = nTeZhiPoint;

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeZhiPoint, null);
    }

    /// <summary>
    /// Fires the same point event as FillTeZhiData after storing the new balance.
    /// </summary>
    public void UpdateTeZhiPoint(int nPoint)
    {
        m_TeZhiPoint = nPoint;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeZhiPoint, null);
    }

    /// <summary>
    /// Appends new items to the bag list, not the equipped list, without checking for duplicate
    /// Guids and without firing any event.
    /// </summary>
    public void AddTeZhiEquip(List<SMDTeZhiItem> vList)
    {
        m_TeZhiBagList.AddRange(vList);
    }

    /// <summary>
    /// For each guid, removes the first bag entry with that Guid. Guids not found are ignored, and
    /// equipped items are never touched.
    /// </summary>
    public void DelTeZhiEquip(List<long> vList)
    {
        for (int i = 0; i < vList.Count; i++)
        {
            long lGuid = vList[i];
            for (int j = 0; j < m_TeZhiBagList.Count; j++)
            {
                if (m_TeZhiBagList[j].Guid == lGuid)
                {
                    m_TeZhiBagList.RemoveAt(j);
                    break;
                }
            }
        }

        // 刷新红点
        CEventManager.Instance.FireEvent(EEventType.Event_CheckTeZhiFenJieRedPoint, null);
        // All three red-point refresh events fire even when nothing was removed.
        CEventManager.Instance.FireEvent(EEventType.Event_CheckTeZhiRedPoint, null);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckTeZhiBagRedPoint, null);
    }

    /// <summary>
    /// Moves an item between the equipped and bag lists by Guid. When equipping, vEquip2 is the
    /// item it replaces, and it moves back to the bag. If vEquip is already on the target side,
    /// nothing changes, and vEquip2 is ignored too.
    /// </summary>
    public void UpateTeZhiEquip(SMDTeZhiItem vEquip, bool bIsEquip, SMDTeZhiItem vEquip2 = null)
    {
        bool bIsNotFind = true;
        if (bIsEquip)
        {
            for (int i = 0; i < m_TeZhiEquipList.Count; i++)
            {
                if (m_TeZhiEquipList[i].Guid == vEquip.Guid)
                {
                    bIsNotFind = false;
                    break;
                }
            }
            if (bIsNotFind)
            {
                m_TeZhiEquipList.Add(vEquip);
                for (int i = 0; i < m_TeZhiBagList.Count; i++)
                {
                    if (m_TeZhiBagList[i].Guid == vEquip.Guid)
                    {
                        m_TeZhiBagList.RemoveAt(i);
                        break;
                    }
                }

                if (vEquip2 != null)
                {
                    // The replaced item is added to the bag before it is removed from the equipped
                    // list, so it is never absent from both.
                    m_TeZhiBagList.Add(vEquip2);
                    for (int i = 0; i < m_TeZhiEquipList.Count; i++)
                    {
                        if (m_TeZhiEquipList[i].Guid == vEquip2.Guid)
                        {
                            m_TeZhiEquipList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            // Unequipping ignores vEquip2 entirely.
            for (int i = 0; i < m_TeZhiBagList.Count; i++)
            {
                if (m_TeZhiBagList[i].Guid == vEquip.Guid)
                {
                    bIsNotFind = false;
                    break;
                }
            }
            if (bIsNotFind)
            {
                m_TeZhiBagList.Add(vEquip);
                for (int i = 0; i < m_TeZhiEquipList.Count; i++)
                {
                    if (m_TeZhiEquipList[i].Guid == vEquip.Guid)
                    {
                        m_TeZhiEquipList.RemoveAt(i);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copies Level into the existing entry for the same Component. The flag stays true only when
    /// no entry matches, and then vData is appended.
    /// </summary>
    public void UpdateTeZhiStrengthData(SMDTeZhiStrengthenData vData)
    {
        bool isFind = true;
        for (int i = 0; i < m_TeZhiStrengthenList.Count; i++)
        {
            SMDTeZhiStrengthenData vTemp = m_TeZhiStrengthenList[i];
            if (vTemp.Component == vData.Component)
            {
                vTemp.Level = vData.Level;
                isFind = false;
                break;
            }
        }

        if (isFind)
        {
            m_TeZhiStrengthenList.Add(vData);
        }
    }

    /// <summary>
    /// Finds the equipped item whose config row has this Component. Components ≤ 0 and items
    /// missing from the table always yield null.
    /// </summary>
    public SMDTeZhiItem GetEquipedTeZhiBuComponent(int nComponent)
    {
        if (nComponent > 0)
        {
            for (int i = 0; i < m_TeZhiEquipList.Count; i++)
            {
                SMDTeZhiItem vData = m_TeZhiEquipList[i];
                FB_XingHunItemBase vItemData = FB_XingHunItemBaseProvider.Instance.GetDataById(vData.Id);
                if (vItemData != null && vItemData.Component == nComponent)
                {
                    return vData;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Components ≤ 0 return null without scanning.
    /// </summary>
    public SMDTeZhiStrengthenData GetTeZhiStrengthenDataByComponent(int nCompoonent)
    {
        if (nCompoonent > 0)
        {
            for (int i = 0; i < m_TeZhiStrengthenList.Count; i++)
            {
                if (m_TeZhiStrengthenList[i].Component == nCompoonent)
                {
                    return m_TeZhiStrengthenList[i];
                }
            }
        }
        return null;
    }

    public int GetAllTeZhiStrengthLvl()
    {
        int nLvl = 0;

        for (int i = 0; i < m_TeZhiStrengthenList.Count; i++)
        {
            nLvl = nLvl + m_TeZhiStrengthenList[i].Level;
        }

        return nLvl;
    }

    #region 查看属性界面的融合属性部分

    /// <summary>
    /// Attribute id and summed value pair returned by the merge methods below.
    /// </summary>
    public class TeZhiAttr
    {
        public int AttrId { get; set; }

        public int AttrValue { get; set; }
    };

    // 星魂
    public List<TeZhiAttr> GetXingHunAllAttr(
        FB_XingHunUnitBase vData, FB_XingHunLevelUp vLevelData)
    {
        List<TeZhiAttr> tempAttrList = new List<TeZhiAttr>();
        Dictionary<int, int> dicTemp = new Dictionary<int, int>();
        int nAttrId = -1;
        int nValue = -1;

        // 计算星魂的
        for (int i = 0; i < vData.AttrIdListLength; i++)
        {
            nAttrId = vData.GetAttrIdList(i);
            nValue = vData.GetAttrValueList(i);
            if (nAttrId != -1)
            {
                if (dicTemp.ContainsKey(nAttrId))
                {
                    dicTemp[nAttrId] += nValue;
                }
                else
                {
                    dicTemp.Add(nAttrId, nValue);
                }
            }
        }

        for (int i = 0; i < vLevelData.AttrIdListLength; i++)
        {
            nAttrId = vLevelData.GetAttrIdList(i);
            nValue = vLevelData.GetAttrValueList(i);
            if (nAttrId != -1)
            {
                if (dicTemp.ContainsKey(nAttrId))
                {
                    dicTemp[nAttrId] += nValue;
                }
                else
                {
                    dicTemp.Add(nAttrId, nValue);
                }
            }
        }

        // The dictionary enumerator is disposed explicitly after copying pairs out, since
        // dictionary order is not meaningful and the list is sorted next.
        var different = dicTemp.GetEnumerator();
        while (different.MoveNext())
        {
            nAttrId = different.Current.Key;
            nValue = different.Current.Value;
            TeZhiAttr vAttr = new TeZhiAttr();
            vAttr.AttrId = nAttrId;
            vAttr.AttrValue = nValue;
            tempAttrList.Add(vAttr);
        }
        different.Dispose();

        // Sorts ascending by AttrId so the display order does not depend on dictionary order.
        tempAttrList.Sort((TeZhiAttr left, TeZhiAttr right) => {
            return left.AttrId - right.AttrId;
        });
        return tempAttrList;
    }

    // 特质
    public List<TeZhiAttr> GetTeZhiAllAttr()
    {
        List<TeZhiAttr> tempAttrList = new List<TeZhiAttr>();
        Dictionary<int, int> dicTemp = new Dictionary<int, int>();
        int nAttrId = -1;
        int nValue = -1;

        // 计算装备的
        for (int i = 0; i < m_TeZhiEquipList.Count; i++)
        {
            SMDTeZhiItem vData = m_TeZhiEquipList[i];
            FB_XingHunItemBase vItemData = FB_XingHunItemBaseProvider.Instance.GetDataById(vData.Id);
            // Items with no config row contribute nothing, including their strengthen bonus.
            if (vItemData != null)
            {
                for (int j = 0; j < vItemData.AttrIdListLength; j++)
                {
                    nAttrId = vItemData.GetAttrIdList(j);
                    nValue = vItemData.GetAttrValueList(j);
                    if (nAttrId != -1)
                    {
                        if (dicTemp.ContainsKey(nAttrId))
                        {
                            dicTemp[nAttrId] += nValue;
                        }
                        else
                        {
                            dicTemp.Add(nAttrId, nValue);
                        }
                    }
                }
                
                SMDTeZhiStrengthenData vStrengthenData = GetTeZhiStrengthenDataByComponent(vItemData.Component);
                if (vStrengthenData != null)
                {
                    int nLvl = 0;
                    // The strengthen level is capped at the item's MaxLevel before the lookup. For
                    // example, level 15 with MaxLevel 10 uses 10.
                    if (vStrengthenData.Level > vItemData.MaxLevel)
                    {
                        nLvl = vItemData.MaxLevel;
                    }
                    else
                    {
                        nLvl = vStrengthenData.Level;

                    }
                    // Strengthen rows are keyed Component*1000+level. For example, component 2 at
                    // level 10 reads row 2010. A missing row adds nothing.
                    FB_XingHunTeZhiLevelUp vStrengthenValue = FB_XingHunTeZhiLevelUpProvider.Instance.GetDataById(vItemData.Component * 1000 + nLvl);

                    if (vStrengthenValue != null)
                    {
                        for (int j = 0; j < vStrengthenValue.AttrIdListLength; j++)
                        {
                            nAttrId = vStrengthenValue.GetAttrIdList(j);
                            nValue = vStrengthenValue.GetAttrValueList(j);
                            if (nAttrId != -1)
                            {
                                if (dicTemp.ContainsKey(nAttrId))
                                {
                                    dicTemp[nAttrId] += nValue;
                                }
                                else
                                {
                                    dicTemp.Add(nAttrId, nValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        var different = dicTemp.GetEnumerator();
        while (different.MoveNext())
        {
            nAttrId = different.Current.Key;
            nValue = different.Current.Value;
            TeZhiAttr vAttr = new TeZhiAttr();
            vAttr.AttrId = nAttrId;
            vAttr.AttrValue = nValue;
            tempAttrList.Add(vAttr);
        }
        different.Dispose();

        tempAttrList.Sort((TeZhiAttr left, TeZhiAttr right) => {
            return left.AttrId - right.AttrId;
        });
        return tempAttrList;
    }
    #endregion

    //特质汇总的红点
    public bool CheckTeZhiRedPoint()
    {
        bool bHavaBetterM = CheckTeZhiComponeRedPoint((int)EXingHunTeZhiPosition.EXingHunTeZhiPosition_M);
        bool bHavaBetterB = CheckTeZhiComponeRedPoint((int)EXingHunTeZhiPosition.EXingHunTeZhiPosition_B);
        bool bHavaBetterR = CheckTeZhiComponeRedPoint((int)EXingHunTeZhiPosition.EXingHunTeZhiPosition_R);
        bool bHavaBetterL = CheckTeZhiComponeRedPoint((int)EXingHunTeZhiPosition.EXingHunTeZhiPosition_L);
        bool bHavaStrengthenRed = CheckTeZhiStrengthRedPoint();

        bool bHavaBetterMR = CheckTeZhiBetterRedPoint((int)EXingHunTeZhiPosition.EXingHunTeZhiPosition_M);
        bool bHavaBetterBR = CheckTeZhiBetterRedPoint((int)EXingHunTeZhiPosition.EXingHunTeZhiPosition_B);
        bool bHavaBetterRR = CheckTeZhiBetterRedPoint((int)EXingHunTeZhiPosition.EXingHunTeZhiPosition_R);
        bool bHavaBetterLR = CheckTeZhiBetterRedPoint((int)EXingHunTeZhiPosition.EXingHunTeZhiPosition_L);

        bool bHavaFenJieRed = CheckTeZhiFenJieRedPoint();

        bool bHavaBagRed = CheckTeZhiBagRedPoint();

        return bHavaBetterM || bHavaBetterB || bHavaBetterR || bHavaBetterL || bHavaStrengthenRed ||
            bHavaBetterMR || bHavaBetterBR || bHavaBetterRR || bHavaBetterLR || bHavaFenJieRed || bHavaBagRed;
    }

    // 某个部位未穿戴且背包中有该部位的特质
    public bool CheckTeZhiComponeRedPoint(int nComponent)
    {
        // Components numbered below the M position are rejected outright.
        if (nComponent < (int)EXingHunTeZhiPosition.EXingHunTeZhiPosition_M)
        {
            return false;
        }

        // 优先检查穿戴上的
        for (int i = 0; i < m_TeZhiEquipList.Count; i++)
        {
            SMDTeZhiItem vTempItem = m_TeZhiEquipList[i];
            FB_XingHunItemBase vFbData = FB_XingHunItemBaseProvider.Instance.GetDataById(vTempItem.Id);
            if (vFbData != null && vFbData.Component == nComponent)
            {
                return false;
            }
        }

        for (int i = 0; i < m_TeZhiBagList.Count; i++)
        {
            SMDTeZhiItem vTempItem = m_TeZhiBagList[i];
            FB_XingHunItemBase vFbData = FB_XingHunItemBaseProvider.Instance.GetDataById(vTempItem.Id);
            if (vFbData != null && vFbData.Component == nComponent)
            {
                return true;
            }
        }

        return false;
    }

    // 检查任意一个义魂强化
    public bool CheckTeZhiStrengthRedPoint()
    {
        // 遍历装备栏
        for (int i = 0; i < m_TeZhiEquipList.Count; i++)
        {
            SMDTeZhiItem vItem = m_TeZhiEquipList[i];
            FB_XingHunItemBase vFbData = FB_XingHunItemBaseProvider.Instance.GetDataById(vItem.Id);
            if (vFbData != null)
            {
                int nLvl = 0;
                SMDTeZhiStrengthenData vData = GetTeZhiStrengthenDataByComponent(vFbData.Component);
                // A component with no strengthen entry is treated as level 0, so it reads row
                // Component*1000.
                if (vData == null)
                {
                    nLvl = 0;
                }
                else
                {
                    nLvl = vData.Level;
                }

                FB_XingHunTeZhiLevelUp vDetail = FB_XingHunTeZhiLevelUpProvider.Instance.GetDataById(vFbData.Component * 1000 + nLvl);
                // The cost row must exist and the current level must be below MaxLevel before
                // points are compared.
                if (vDetail != null && nLvl < vFbData.MaxLevel)
                {
                    if (m_TeZhiPoint >= vDetail.MoneyCost)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    // 检查实时检查某个义魂部位是否有更好的
    public bool CheckTeZhiBetterRedPoint(int nComponent)
    {
        SMDTeZhiItem vEquip = null;
        int nEquipCombat = 0;
        for (int i = 0; i < m_TeZhiEquipList.Count; i++)
        {
            SMDTeZhiItem vTempItem = m_TeZhiEquipList[i];
            FB_XingHunItemBase vFbData = FB_XingHunItemBaseProvider.Instance.GetDataById(vTempItem.Id);
            if (vFbData != null && vFbData.Component == nComponent)
            {
                vEquip = vTempItem;
                nEquipCombat = GetCombatValue(vFbData);
                break;
            }
        }
        if (vEquip == null)
        {
            return false;
        }
        for (int i = 0; i < m_TeZhiBagList.Count; i++)
        {
            SMDTeZhiItem vTempBagItem = m_TeZhiBagList[i];
            FB_XingHunItemBase vFbData = FB_XingHunItemBaseProvider.Instance.GetDataById(vTempBagItem.Id);
            if (vFbData != null && vFbData.Component == nComponent)
            {
                int nBagCombat = GetCombatValue(vFbData);
                if (nEquipCombat < nBagCombat)
                {
                    return true;
                }
            }
        }

        return false;
    }

    // 检查特质分解红点,同时显示归属推
    public bool CheckTeZhiFenJieRedPoint()
    {
        for (int i = 0; i < m_TeZhiBagList.Count; i++)
        {
            SMDTeZhiItem vItem = m_TeZhiBagList[i];
            FB_XingHunItemBase vFbData = FB_XingHunItemBaseProvider.Instance.GetDataById(vItem.Id);
            if (vFbData != null)
            {
                if (vFbData.Component == 0)
                {
                    return true;
                }
                else
                {
                    SMDTeZhiItem vEquipItem = GetEquipedTeZhiBuComponent(vFbData.Component);
                    if (vEquipItem != null)
                    {
                        FB_XingHunItemBase vFbEquipData =
                            FB_XingHunItemBaseProvider.Instance.GetDataById(vEquipItem.Id);
                        if (vFbEquipData != null && vFbData.Quality <= vFbEquipData.Quality)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    // 检查特质背包内部红点,与装备上的替换
    public bool CheckTeZhiBagRedPoint()
    {
        for (int i = 0; i < m_TeZhiEquipList.Count; i++)
        {
            SMDTeZhiItem vEquipItem = m_TeZhiEquipList[i];
            FB_XingHunItemBase vFbEquipData = FB_XingHunItemBaseProvider.Instance.GetDataById(vEquipItem.Id);
            for (int j = 0; j < m_TeZhiBagList.Count; j++)
            {
                SMDTeZhiItem vBagItem = m_TeZhiBagList[j];
                FB_XingHunItemBase vFbBagData = FB_XingHunItemBaseProvider.Instance.GetDataById(vBagItem.Id);
                if (vFbBagData != null && vFbEquipData.Component == vFbBagData.Component &&
                    vFbBagData.Quality > vFbEquipData.Quality)
                {
                    return true;
                }
            }
        }
        return false;
    }

    // 检查道具是否比装备上的好
    public bool IsBetter(int nItemId)
    {
        FB_XingHunItemBase vFbData = FB_XingHunItemBaseProvider.Instance.GetDataById(nItemId);
        if (vFbData == null)
        {
            return false;
        }

        SMDTeZhiItem vEquipItem = GetEquipedTeZhiBuComponent(vFbData.Component);
        if (vEquipItem == null)
        {
            return true;
        }
        int nCombat = GetCombatValue(FB_XingHunItemBaseProvider.Instance.GetDataById(vEquipItem.Id));
        // Strictly greater combat is required, so equal values return false.
        if (GetCombatValue(vFbData) > nCombat)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Weights each attribute value by its power ratio and truncates the sum. For example, 100×1.5
    /// plus 30×0.5 gives 165.0 → 165, while a sum of 10.9 gives 10.
    /// </summary>
    public static int GetCombatValue(FB_XingHunItemBase vData)
    {
        float fCombat = 0;
        for (int i = 0; i < vData.AttrIdListLength; i++)
        {
            int id = vData.GetAttrIdList(i);
            int value = vData.GetAttrValueList(i);
            if (id != -1)
            {
                // Ids of -1 are skipped. Every other id is expected to have an FB_AttrPowerBase
                // row, because the lookup result is used without a null check.
                fCombat += value * FB_AttrPowerBaseProvider.Instance.GetDataById(id).Ratio;
            }
        }
        return (int)fCombat;
    }

    // 特质强化
    public void TeZhiStrengthen(long lGuid)
    {
        CG_TeZhiOpt_Ask vNetData = new CG_TeZhiOpt_Ask();
        vNetData.Type = (int)ETeZhiOptType.ETeZhiOptType_StrengthenLvl;
        vNetData.ItemGuid = lGuid;
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    // 装备特质道具
    public void EquipTeZhiItem(long lGuid)
    {
        CG_TeZhiOpt_Ask vNetData = new CG_TeZhiOpt_Ask();
        vNetData.Type = (int)ETeZhiOptType.ETeZhiOptType_Take;
        vNetData.ItemGuid = lGuid;
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    // 卸下特质道具
    public void UnEquipTeZhiItem(long lGuid)
    {
        CG_TeZhiOpt_Ask vNetData = new CG_TeZhiOpt_Ask();
        vNetData.Type = (int)ETeZhiOptType.ETeZhiOptType_TakeOff;
        vNetData.ItemGuid = lGuid;
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    // 分解特质道具
    public void DecomposeTeZhiItem(List<long> vList)
    {
        CG_TeZhiFenJie vNetData = new CG_TeZhiFenJie();
        vNetData.ItemGuids.AddRange(vList);
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    // 是否已穿戴
    public bool IsEquiped(long lGuid)
    {
        for (int i = 0; i < m_TeZhiEquipList.Count; i++)
        {
            if (m_TeZhiEquipList[i].Guid == lGuid)
            {
                return true;
            }
        }
        return false;
    }

    // 是否已穿戴
    public bool IsEquiped(int nComponent)
    {
        for (int i = 0; i < m_TeZhiEquipList.Count; i++)
        {
            SMDTeZhiItem vEquipItem = m_TeZhiEquipList[i];
            FB_XingHunItemBase vFbEquipData = FB_XingHunItemBaseProvider.Instance.GetDataById(vEquipItem.Id);
            if (vFbEquipData != null && vFbEquipData.Component == nComponent)
            {
                return true;
            }
        }
        return false;
    }
    #endregion
}
