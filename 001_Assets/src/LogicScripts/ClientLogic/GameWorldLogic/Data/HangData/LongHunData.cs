/*
 * Holds the client-side state of a suit system: a list of active suit IDs and a list of owned suit
 * records with their parts. Init fills both lists and CleanUp empties them. The query methods
 * combine these owned records with the suit and part config providers, the player's backpack and
 * the player's level. From these they decide whether a suit may be shown, whether parts or suits
 * can be upgraded or activated, and whether a red point should appear. Part IDs carry a level in
 * their low digits, so related records are found by ID arithmetic.
 */
using Shark;
using System.Collections.Generic;
using System;

public class LongHunData {
    /// <summary>
    /// A value of -1 means no suit is set; CleanUp writes this directly, so it does not update
    /// OldSuitId.
    /// </summary>
    int m_CurSuitId;
    List<int> m_ActiveList;
    List<SMDMaiDianSuit> m_SuitList;
    #region 属性
    public int OldSuitId { get; set; } //提前赋值缓存

    /// <summary>
    /// 激活勋章
    /// </summary>
    public int CurSuitId {
        get { return m_CurSuitId; }
        // Each assignment first moves the previous value into OldSuitId, even when the new value
        // is the same.
        set { OldSuitId = m_CurSuitId; m_CurSuitId = value; }
    }
    #endregion
    #region 初始化
    public LongHunData() {
        m_ActiveList = new List<int>();
        m_SuitList = new List<SMDMaiDianSuit>();
        // The lists must be created before CleanUp runs, because CleanUp calls Clear on them.
        CleanUp();
    }
    #endregion

    #region 初始化 & 数据处理
    /// <summary>
    /// 清理数据
    /// </summary>
    public void CleanUp() {
        m_CurSuitId = -1;
        m_ActiveList.Clear();
        m_SuitList.Clear();
    }
    #region 解析数据
    /// <summary>
    /// Inits the data.
    /// </summary>
    public void Init(List<int> vActiveList, List<SMDMaiDianSuit> vSuitList) {
        // If either argument is null, the call does nothing and the existing contents are kept.
        if (vActiveList == null || vSuitList == null) {
            return;
        }

        m_ActiveList.Clear();
        m_SuitList.Clear();
        // Only the list contents are copied; the suit objects are the same references the caller
        // holds.
        m_ActiveList.AddRange(vActiveList);
        m_SuitList.AddRange(vSuitList);
    }

    /// <summary>
    /// 设置激活数据
    /// </summary>
    public void SetActiveId() {
        if (m_ActiveList.Count > 0) {
            // After the loop CurSuitId always equals the last element. For example, with CurSuitId
            // 5 and the list [3,5], it becomes 3 (OldSuitId 5), then 5 (OldSuitId 3).
            for (int i = 0; i < m_ActiveList.Count; i++) {
                if (CurSuitId != m_ActiveList[i]) {
                    CurSuitId = m_ActiveList[i];
                }
            }
        }
    }
    #endregion
    #endregion
    #region 数据接口
    /// <summary>
    /// 套装是否可显示
    /// </summary>
    public bool IsSuitCanShow(int vSuitId) {
        FB_MaiDianSuit vSuitData = FB_MaiDianSuitProvider.Instance.GetDataById(vSuitId);
        if (vSuitData == null) {
            return false;
        }

        //不是兑换勋章的不需要显示
        if (vSuitData.System != (int)SMDMaiDianSystemType.Exchange) {
            return false;
        }
        bool itemresult = false;
        for (int i = 0; i < vSuitData.ItemListLength; i++) {
            // Looks up the level-0 record of each listed part. Holding any of its pay item makes
            // the suit visible, whatever Switch says.
            FB_MaiDianPart vFBPart = FB_MaiDianPartProvider.Instance.GetDataById(GetSuitPartIdByLevel(vSuitData.GetItemList(i), 0));
            if (vFBPart != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vFBPart.PayItemID) > 0) {
                itemresult = true;
                break;
            }
        }
        if (itemresult) {
            return true;
        }
        bool result = false;
        switch (vSuitData.Switch) {
            case 1:
                // Only the date part of the server open date is used here. The level requirement
                // applies only once OpenServerDay days have passed.
                if (TimeCheckHelp.IsAfterDays(new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day), vSuitData.OpenServerDay)) {
                    result = GameManager.gameManager.PlayerDataPool.AttrData.Level >= vSuitData.Conditon;
                }
                if (!result) {
                    // If the time or level check fails, the suit is still shown when any owned
                    // part has a level above 0.
                    for (int i = 0; i < vSuitData.ItemListLength; i++) {
                        SMDMaiDianPart vPart = GetPartUnit(vSuitData.ID, vSuitData.GetItemList(i));
                        if (vPart != null && vPart.Level > 0) {
                            result = true;
                            break;
                        }
                    }
                }
                break;
            case 2:
                // Any Switch value other than 1 or 2 leaves result false.
                result = TimeCheck.IsAfterDays(GameManager.gameManager.ServerCfg.ServerOpenDate, vSuitData.Conditon);
                break;
        }
        return result;
    }

    /// <summary>
    /// 获取套装Part等级
    /// </summary>
    public int GetSuitPartIdByLevel(int vPartId, int vLevel) {
        // Replaces the last decimal digit with the level, e.g. 30125 with level 0 gives 30120. A
        // level of 10 or more carries into the tens digit.
        return vPartId / 10 * 10 + vLevel;
    }

    /// <summary>
    /// 重新获取Id
    /// </summary>
    public int GetSuitPartLevelId(int vSuitId, int vPartId) {
        int vId = -1;
        SMDMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null) {
            return vId;
        }
        for (int i = 0; i < vSuit.Parts.Count; i++) {
            // Matches on ID divided by 1000 and builds the result from the owned level. For
            // example, vPartId 30125 and an owned part 30123 at level 4 give 30004. Returns -1 if
            // the suit or a matching part is not found.
            if (vSuit.Parts[i].Id / 1000 == vPartId / 1000) {
                vId = (vPartId / 1000 * 1000) + vSuit.Parts[i].Level;
                break;
            }
        }
        return vId;
    }

    /// <summary>
    /// 获取套装有效单位
    /// </summary>
    public SMDMaiDianSuit GetSuitUnit(int vSuitId) {
        for (int i = 0; i < m_SuitList.Count; i++) {
            if (m_SuitList[i].Id == vSuitId) {
                return m_SuitList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 获取部件有效单位
    /// </summary>
    public SMDMaiDianPart GetPartUnit(int vSuitId, int vPartId) {
        SMDMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null || vSuit.Parts == null) {
            return null;
        }
        for (int i = 0; i < vSuit.Parts.Count; i++) {
            // Two IDs match when they differ only in the last digit, e.g. 30125 and 30120.
            if (vSuit.Parts[i].Id / 10 == vPartId / 10) {
                return vSuit.Parts[i];
            }
        }
        return null;
    }

    #endregion
    #region 红点相关
    public bool CanShowLongHunRedPoint() {
        var wEnumerator = FB_MaiDianSuitProvider.Instance.GetData().GetEnumerator();
        while (wEnumerator.MoveNext()) {
            // Returns true at the first Exchange-type suit that needs a red point.
            if (wEnumerator.Current.Value.System == (int)SMDMaiDianSystemType.Exchange) {
                if (CanShowSuitUnitRedPoint(wEnumerator.Current.Value.ID)) {
                    return true;
                }
            }
        }
        wEnumerator.Dispose();
        return false;
    }

    /// <summary>
    /// Suit单位是否满足红点条件
    /// </summary>
    public bool CanShowSuitUnitRedPoint(int vSuitId) {
        SMDMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null) {
            return false;
        }
        // The checks short-circuit, so a later check runs only when the earlier ones are false.
        if (CanShowSuitUnitLvUpRedPoint(vSuitId) || CanShowSuitUnitActiveRedPoint(vSuitId) || CanLevelUp(vSuitId)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Suit单位是否满足升级红点条件
    /// </summary>
    public bool CanShowSuitUnitLvUpRedPoint(int vSuitId) {
        SMDMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null) {
            return false;
        }
        for (int i = 0; i < vSuit.Parts.Count; i++) {
            if (CanShowPartUnitLvUpRedPoint(vSuitId, vSuit.Parts[i].Id)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Part单位是否满足升级红点条件
    /// </summary>
    public bool CanShowPartUnitLvUpRedPoint(int vSuitId, int vPartId) {
        if (GetPartUnit(vSuitId, vPartId) == null) {
            return false;
        }
        int vPartLvId = GetSuitPartLevelId(vSuitId, vPartId);
        FB_MaiDianPart vPart = FB_MaiDianPartProvider.Instance.GetDataById(vPartLvId);
        // A negative PayItem means this record has no upgrade cost, so no red point is shown.
        if (vPart == null || vPart.PayItem < 0) {
            return false;
        }
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vPart.PayItemID) >= vPart.PayItem) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Suit单位是否满足激活红点条件
    /// </summary>
    public bool CanShowSuitUnitActiveRedPoint(int vSuitId) {
        SMDMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null) {
            return false;
        }
        bool value = true;
        for (int i = 0; i < vSuit.Parts.Count; i++) {
            // A suit with no parts passes this loop, so it depends only on the suit Level being 0.
            if (vSuit.Parts[i].Level < 1) {
                value = false;
                break;
            }
        }
        return vSuit.Level == 0 & value;
    }
    /// <summary>
    /// 能否升级
    /// </summary>
    public bool CanLevelUp(int vSuitId) {
        SMDMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null) {
            return false;
        }
        int vPayItemCount = -1;
        for (int i = 0; i < vSuit.Parts.Count; i++) {
            FB_MaiDianPart vNextPart = FB_MaiDianPartProvider.Instance.GetDataById(vSuit.Parts[i].Id + 1);
            vPayItemCount = vNextPart == null ? -1 : GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vNextPart.PayItemID);
            // The first part with no next-level record ends the whole check with false, even if a
            // later part could still upgrade.
            if (GetNextCount(vSuit.Parts[i].Id) < 0) {//满级
                return false;
            }
            // For example, part 30123 with a next record 30124 costing 5, and 7 of its pay item in
            // the backpack, returns true.
            if (GetNextCount(vSuit.Parts[i].Id) <= vPayItemCount) {
                return true;
            }
        }
        return false;
    }
    int GetNextCount(int currid) {
        // The next level's record sits at currid + 1. Its PayItem is returned, or -1 when no such
        // record exists.
        FB_MaiDianPart vPart = FB_MaiDianPartProvider.Instance.GetDataById(currid + 1);
        if (vPart == null) {
            return -1;
        }
        return vPart.PayItem;
    }
    #endregion
}
