/*
 * Tracks the player's wing: its big and small level, its experience, the FB_WingBase row matching
 * that level pair, the displayed wing id and the set of owned wing units. Server results arrive
 * through InitData, Pratise, Break, WingChange, UpdateWingUnit and DelWingUnit. Each of these
 * updates the fields, reloads WinBaseData when the level pair changes, and fires CEventManager
 * events so the UI and red points follow. The owned units live in a list and in a dictionary keyed
 * by id, which AddWingUnit and RemoveWingUnit keep in step. The red-point checks compare backpack
 * item counts with the costs in the current row or in FB_WingTransmogProvider rows.
 */
using DataTable;
using Google.Protobuf.Collections;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class WingData
{
    /// <summary>
    /// The list and the dictionary hold the same units. Change them only through AddWingUnit and
    /// RemoveWingUnit so they stay in step.
    /// </summary>
    private List<SMDWingUnit> m_WingList = new List<SMDWingUnit>();
    private Dictionary<int, SMDWingUnit> m_WingDict = new Dictionary<int, SMDWingUnit>();

    public int Exp;
    public eWingBigLevel WingBigLevel;
    public eWingSmallLevel WingSmallLevel;
    /// <summary>
    /// Table row for the current level pair, or null when none matches. The properties below return
    /// -1 while it is null.
    /// </summary>
    public FB_WingBase WinBaseData;

    public int WingPowerMax
    {
        get
        {

            if (WinBaseData != null)
            {
                return WinBaseData.WingPowerMax;
            }
            return -1;
        }
    }

    public int WingPowerRecover
    {
        get
        {

            if (WinBaseData != null)
            {
                return WinBaseData.WingPowerRecover;
            }
            return -1;
        }
    }

    public float WingFlySpeed
    {
        get
        {
            if (WinBaseData != null)
            {
                return WinBaseData.FlySpeed;
            }
            return -1;
        }
    }

    public float WingQuickenFlySpeed
    {
        get
        {
            if (WinBaseData != null)
            {
                return WinBaseData.QuickenFlySpeed;
            }
            return -1;
        }
    }

    private int m_WingId;
    /// <summary>
    /// 设置当前翅膀时赋值给FittingMgr
    /// </summary>
    public int WingId
    {
        get
        {
            return m_WingId;
        }
        // Every assignment, including the one in InitData, also pushes the id to FittingManager as
        // the wing equipment id.
        set
        {
            m_WingId = value;
            Singleton<FittingManager>.Instance.SetEquipId(EFittingType.FT_WING, m_WingId);
        }
    }

    public int SelectedWingId { get; set; }

    /// <summary>
    /// Leaves WingId and the cached m_MaxLevel as they were. The two collections are emptied in
    /// place.
    /// </summary>
    public void CleanUp()
    {
        Exp = 0;
        WingBigLevel = eWingBigLevel.WingBigLevel_1;
        WingSmallLevel = eWingSmallLevel.WingSmallLevel_0;
        WinBaseData = null;

        SelectedWingId = -1;

        if (m_WingDict != null)
        {
            m_WingDict.Clear();
        }
        if (m_WingList != null)
        {
            m_WingList.Clear();
        }
    }

    /// <summary>
    /// Linear scan that returns the first row whose StateLevel and FloorLevel equal the two enum
    /// values, or null if none does.
    /// </summary>
    public static FB_WingBase GetWingDataByLevel(eWingBigLevel bigLevel, eWingSmallLevel smallLevel)
    {
        List<FB_WingBase> listValue = FB_WingBaseProvider.Instance.ListData;
        for (int i = 0; i < listValue.Count; i++)
        {
            FB_WingBase wingBase = listValue[i];
            if (wingBase.StateLevel == (int)bigLevel &&
                wingBase.FloorLevel == (int)smallLevel)
            {
                return wingBase;
            }
        }
        return null;
    }

    public void InitData(eWingBigLevel bigLevel, eWingSmallLevel smallLevel, int exp, int wingId)
    {
        WingBigLevel = bigLevel;
        WingSmallLevel = smallLevel;
        Exp = exp;
        // WingId is set before the row lookup, so FittingManager receives the id even when no row
        // matches the levels.
        WingId = wingId;
        WinBaseData = GetWingDataByLevel(bigLevel, smallLevel);
    }

    public void Pratise(int nType ,eWingBigLevel bigLevel, eWingSmallLevel smallLevel, int exp, int addExp)
    {
        eWingBigLevel LastWingBigLevel = WingBigLevel;
        eWingSmallLevel LastWingSmallLevel = WingSmallLevel;
        // Tip 1303 shows only when the level pair changed and nType is not 4.
        if (nType != 4 &&
            (LastWingBigLevel != bigLevel || LastWingSmallLevel != smallLevel))
        {
            MessageTipManager.ShowTips(1303);
        }
        WingBigLevel = bigLevel;
        WingSmallLevel = smallLevel;
        Exp = exp;
        //处理翅膀该状态的数据
        if (WinBaseData == null ||
            LastWingBigLevel != WingBigLevel ||
            LastWingSmallLevel != WingSmallLevel)
        {
            // Reached only when the level pair changed or no row is loaded yet. Plain experience
            // gains therefore skip the row lookup, the main player's WingId update and the
            // red-point checks.
            WinBaseData = GetWingDataByLevel(WingBigLevel, WingSmallLevel);
            if (Singleton<ObjManager>.GetInstance().MainPlayer != null)
            {
                Singleton<ObjManager>.GetInstance().MainPlayer.BaseAttr.WingId = WingId;
            }
            //更新翅膀红点
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnWingBtn, CheckWingBreakBtnHint());

            //检查升阶or新获得阶小按钮红点提示
            GameManager.gameManager.UpAndRedPointManager.CheckWingLevelUp();
        }

        // The progress and unlock events fire on every call, whether or not the level changed.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateWingPromoteProgress, WingBigLevel, WingSmallLevel, addExp);
        //检查是否达到可用翅膀的条件
        CEventManager.Instance.FireEvent(EEventType.Event_CheckUnLockWing);
    }

    /// <summary>
    /// 是否可以突破翅膀
    /// </summary>
    /// <returns></returns>
    public bool IsCanBreak()
    {
        if (WinBaseData == null)
        {
            return false;
        }

        // A small level of 5 or above makes CheckWingBreakBtnHint use the break cost instead of
        // the practise cost.
        return (int)WingSmallLevel >= 5;
    }

    /// <summary>
    /// 突破翅膀
    /// </summary>
    /// <param name="vMsg"></param>
    public void Break(GC_WingPractise_Ret vMsg)
    {
        // Result 0 means success. The new levels and experience are taken from the message rather
        // than computed locally.
        if (vMsg.result == 0)
        {
            WingBigLevel = (eWingBigLevel)vMsg.wingBigLevel;
            WingSmallLevel = (eWingSmallLevel)vMsg.wingSmallLevel;
            Exp = (int)vMsg.exp;
            WinBaseData = GetWingDataByLevel(WingBigLevel, WingSmallLevel);

            //播放音效
            GameManager.gameManager.SoundManager.PlaySoundEffect(22024, 1f);

            CEventManager.Instance.FireEvent(EEventType.Event_UpdateWingPromoteLevel, WingBigLevel, WingSmallLevel, false);
            CEventManager.Instance.FireEvent(EEventType.Event_WingPanelPlayBreakEffect);

            //更新翅膀红点
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnWingBtn, CheckWingBreakBtnHint());

            //检查升阶or新获得阶小按钮红点提示
            GameManager.gameManager.UpAndRedPointManager.CheckWingLevelUp();
        }
        else
        {
            // Failure codes map onto consecutive tip ids starting at 1304: result 1 shows 1304 and
            // result 3 shows 1306.
            MessageTipManager.ShowTips(1304 + vMsg.result - 1);
        }
    }

    /// <summary>
    /// 翅膀幻化
    /// </summary>
    /// <param name="vMsg"></param>
    public void WingChange(GC_WingChange_Ret vMsg)
    {
        if (vMsg.result == 0)
        {
            //幻化翅膀
            if (vMsg.type == 0)
            {
                WingId = vMsg.wingId;
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateWingChange, vMsg.wingId);
                FB_WingTransmog wing = FB_WingTransmogProvider.Instance.GetDataById(vMsg.wingId);
                if (wing != null)
                {
                    MessageTipManager.ShowTips(1314, wing.Name);
                }
                if (Singleton<ObjManager>.GetInstance().MainPlayer != null)
                {
                    Singleton<ObjManager>.GetInstance().MainPlayer.BaseAttr.WingId = WingId;
                }
            }

            //激活翅膀
            else
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateWingChange, WingId);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowActivateWingPanel, vMsg.wingId);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnFantacyWingTabBtn, CheckUnLockWingBtnHint());
            }
        }
        else
        {
            // Same mapping as in Break but based at 1315, so result 2 shows 1316.
            MessageTipManager.ShowTips(1315 + vMsg.result - 1);
        }
    }
    /// <summary>
    /// 是否满级阶大小
    /// </summary>

    public bool IsAllFullLevel()
    {
        // Counts as full only when the big level reaches GetMaxLevel and the small level is at
        // least 5.
        return (int)WingBigLevel >= GetMaxLevel() && (int)WingSmallLevel >= 5;
    }

    /// <summary>
    /// 材料变化
    /// </summary>
    public void OnItemChange()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateWingPromoteItemCost, true);
        // Computed once and reused for both the wing button event and the transmog tab event.
        bool unLockWindBtnHint = CheckUnLockWingBtnHint();
        CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnWingBtn, CheckWingBreakBtnHint() || unLockWindBtnHint);
        if (GameManager.gameManager.UpAndRedPointManager != null)
        {
            GameManager.gameManager.UpAndRedPointManager.CheckWingLevelUp();
        }
        CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnFantacyWingTabBtn, unLockWindBtnHint);
    }

    /// <summary>
    /// 更新翅膀数据
    /// </summary>
    /// <param name="vWingUnit"></param>
    public void UpdateWingUnit(SMDWingUnit vWingUnit)
    {
        int id = vWingUnit.Id;
        // An existing unit with the same id is removed first. The new object then replaces it and
        // moves to the end of the list.
        if (m_WingDict.ContainsKey(id))
        {
            RemoveWingUnit(id);
        }
        AddWingUnit(vWingUnit);

        FB_WingTransmog wingBase = FB_WingTransmogProvider.Instance.GetDataById(id);
        if (wingBase != null &&
            wingBase.UnlockType == (int)eWingUnlcokType.WingUnlock_Activate)
        {
            // If the wing window is closed, the new-model window is opened and the event fires in
            // its load callback. If it is open, the wing panel is refreshed directly.
            if (UIManager.GetUIByUIInfo(UIInfo.WingUI) == null)
            {
                //新获得翅膀
                UIManager.ShowUI(UIInfo.GetNewModelUI, (bool bSuccess, object[] param) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowGetNewModelUI, id,
                        Games.GlobeDefine.GetNewModelType.NewModel_Wing, (GetNewModelUILogic.VoidDel)null);
                });
            }
            else
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateWingChange, id);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowActivateWingPanel, id);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnFantacyWingTabBtn, CheckUnLockWingBtnHint());
            }
        }
    }

    public void DelWingUnit(int nId)
    {
        if (m_WingDict.ContainsKey(nId))
        {
            RemoveWingUnit(nId);
        }
    }

    /// <summary>
    /// Ignores a unit whose id is already present, so when the input has duplicates, the first one
    /// is kept.
    /// </summary>
    private void AddWingUnit(SMDWingUnit vUnit)
    {
        if (!m_WingDict.ContainsKey(vUnit.Id))
        {
            m_WingList.Add(vUnit);
            m_WingDict.Add(vUnit.Id, vUnit);
        }
    }

    public void InitWingUnits(List<SMDWingUnit> vList)
    {
        // A null or empty list leaves the current units untouched rather than clearing them.
        if (vList == null || vList.Count <= 0)
            return;

        m_WingList.Clear();
        m_WingDict.Clear();

        for (int i = 0; i < vList.Count; ++i)
        {
            var wing = vList[i];
            AddWingUnit(wing);
        }
    }

    public SMDWingUnit GetWingUnit(int nId)
    {
        SMDWingUnit unit;
        if (m_WingDict.TryGetValue(nId, out unit))
        {
            return unit;
        }
        return null;
    }

    private void RemoveWingUnit(int nId)
    {
        // The dictionary indexer throws when the id is absent, which is why both callers check
        // ContainsKey first.
        var wing = m_WingDict[nId];
        m_WingList.Remove(wing);
        m_WingDict.Remove(nId);
    }

    /// <summary>
    /// 翅膀进阶按钮红点
    /// </summary>
    /// <returns></returns>
    public bool CheckWingBreakBtnHint()
    {
        if (IsAllFullLevel())
        {
            return false;
        }

        if (IsCanBreak())
        {
            // A break item id of 0 means no material is needed, so the hint shows as soon as a
            // break is possible.
            if (WinBaseData.BreakItemID == 0)//突破材料可能无法配置为0
            {
                return true;
            }

            FB_WingBase base1 = GetWingDataByLevel(WingBigLevel, WingSmallLevel);
            // The player's level must reach the row's LevelLimit, and the backpack must hold at
            // least BreakItem units of BreakItemID.
            if (base1 != null&&GameManager.gameManager.PlayerDataPool.AttrData.Level>= base1.LevelLimit)
            {
                if (GameManager.gameManager.PlayerDataPool.m_oBackPack.GetItemCountByDataId(base1.BreakItemID) >=base1.BreakItem)
                {
                    return true;
                }
            }
        }
        else if (WinBaseData != null)
        {
            // Below small level 5, the hint compares the backpack against the practise cost:
            // PayItem units of PayItemID.
            if (GameManager.gameManager.PlayerDataPool.m_oBackPack.GetItemCountByDataId(WinBaseData.PayItemID) >= WinBaseData.PayItem)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 解锁翅膀浮标红点
    /// </summary>
    /// <returns></returns>
    public bool CheckUnLockWingBtnHint()
    {
        List<FB_WingTransmog> listValue = FB_WingTransmogProvider.Instance.ListData;
        for (int i = 0; i < listValue.Count; i++)
        {
            // The hint shows if any activation-type transmog is not owned yet and the backpack
            // holds enough of its unlock item.
            if (listValue[i].UnlockType == (int)eWingUnlcokType.WingUnlock_Activate &&
                GetWingUnit(listValue[i].ID) == null &&
                GameManager.gameManager.PlayerDataPool.m_oBackPack.GetItemCountByDataId(listValue[i].UnLockItemId) >=listValue[i].UnLockItemNum)
            {
                return true;
            }
        }
        return false;
    }

    private int m_MaxLevel = -1;

    public int GetMaxLevel()
    {
        // Computed on the first call and cached from then on; CleanUp does not reset it.
        if (m_MaxLevel < 0)
        {
            int maxlevelId = 1;
            List<FB_WingBase> listValue = FB_WingBaseProvider.Instance.ListData;
            for (int i = 0; i < listValue.Count; i++)
            {
                if (listValue[i].StateLevel > 0)
                {
                    maxlevelId++;
                }
            }
            // Counts the rows with StateLevel above 0 and divides by 5. For example, 50 such rows
            // give (51 - 1) / 5 = 10.
            m_MaxLevel = (maxlevelId - 1) / 5;
        }
        return m_MaxLevel;
    }
}
