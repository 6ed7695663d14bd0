/*
 * Client copy of the player's suits and their parts, plus the list of active suit ids. Part ids
 * encode a family and a level in their low digits, so lookups compare id/10, or id/1000 for rows
 * flagged IsLevelHundred, and rebuild ids by adding a level. Visibility and red-dot checks combine
 * this state with the suit and part config tables, backpack item counts, player level and the
 * server-open date. CanShowGuiZeLingYuRedPoint drives the chain down through the suit checks to
 * the part checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Shark;

public class GuiZeLingYuData
{
    public int OldSuitId { get; set; }

    private int m_CurSuitId;
    public int CurSuitId
    {
        get { return m_CurSuitId; }
        // Every assignment, even of the same value, moves the old id into OldSuitId. CleanUp
        // writes the backing field directly and leaves OldSuitId alone.
        set
        {
            OldSuitId = m_CurSuitId;
            m_CurSuitId = value;
        }
    }

    private List<int> m_ActiveList;

    private List<SMDMaiDianSuit> m_SuitList;

    public GuiZeLingYuData()
    {
        m_ActiveList = new List<int>();
        m_SuitList = new List<SMDMaiDianSuit>();

        CleanUp();
    }

    public void CleanUp()
    {
        m_CurSuitId = -1;
        m_ActiveList.Clear();
        m_SuitList.Clear();
    }

    /// <summary>
    /// If either list is null, the whole call is ignored and the previous contents stay; otherwise
    /// both lists are copied element by element.
    /// </summary>
    public void Init(List<int> vActiveList, List<SMDMaiDianSuit> vSuitList)
    {
        if (null == vActiveList || null == vSuitList)
        {
            return;
        }
        m_ActiveList.Clear();
        m_SuitList.Clear();
        m_ActiveList.AddRange(vActiveList);
        m_SuitList.AddRange(vSuitList);
    }

    /// <summary>
    /// Ends with CurSuitId equal to the last active id. For example, active ids [5, 8] starting
    /// from -1 set 5 and then 8, leaving OldSuitId at 5. If the only id already matches, nothing is
    /// assigned and OldSuitId does not change.
    /// </summary>
    public void SetActiveId()
    {
        if (m_ActiveList.Count > 0)
        {
            for (int i = 0; i < m_ActiveList.Count; i++)
            {
                if (CurSuitId != m_ActiveList[i])
                {
                    CurSuitId = m_ActiveList[i];
                }
            }
        }
    }

    public bool IsSuitCanShow(int vSuitId)
    {
        FB_MaiDianSuit vSuitData = FB_MaiDianSuitProvider.Instance.GetDataById(vSuitId);
        if (vSuitData == null)
        {
            return false;
        }

        //System为601才算是规则领域
        if (vSuitData.System != 601)
        {
            return false;
        }

        // Owning the pay item of any part's level-0 row shows the suit, whatever its Switch rule
        // says.
        bool bIsHaveItem = false;
        for (int i = 0; i < vSuitData.ItemListLength; i++)
        {
            FB_MaiDianPart vPartData = FB_MaiDianPartProvider.Instance.GetDataById(GetSuitPartIdByLevel(vSuitData.GetItemList(i), 0));
            if (vPartData != null)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vPartData.PayItemID) > 0)
                {
                    bIsHaveItem = true;
                    break;
                }
            }
        }

        if (bIsHaveItem)
        {
            return true;
        }

        bool bCanShow = false;
        switch (vSuitData.Switch)
        {
            case 1:
                // Switch 1 needs OpenServerDay days past the server-open date, with the time of
                // day dropped, and a player level of at least Conditon. Failing that, any part
                // above level 0 still shows the suit.
                if (TimeCheckHelp.IsAfterDays(new System.DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year,
                    GameManager.gameManager.ServerCfg.ServerOpenDate.Month,
                    GameManager.gameManager.ServerCfg.ServerOpenDate.Day),
                    vSuitData.OpenServerDay))
                {
                    bCanShow = GameManager.gameManager.PlayerDataPool.AttrData.Level >=
                    vSuitData.Conditon;
                }

                if (!bCanShow)
                {
                    for (int i = 0; i < vSuitData.ItemListLength; i++)
                    {
                        SMDMaiDianPart vPart = GetPartUnit(vSuitData.ID, vSuitData.GetItemList(i));
                        if (vPart != null && vPart.Level > 0)
                        {
                            bCanShow = true;
                            break;
                        }
                    }
                }
                break;

            case 2:
                // Switch 2 only checks that Conditon days have passed since the server opened; any
                // other Switch value hides the suit.
                bCanShow = TimeCheck.IsAfterDays(GameManager.gameManager.ServerCfg.ServerOpenDate, vSuitData.Conditon);
                break;

            default:
                break;
        }

        return bCanShow;
    }

    /// <summary>
    /// Replaces the last decimal digit with vLevel. Part 12345 at level 0 gives 12340, and at level
    /// 7 gives 12347; a level above 9 carries into the tens.
    /// </summary>
    public int GetSuitPartIdByLevel(int vPartId, int vLevel)
    {
        int nPartId = (vPartId / 10) * 10;
        return nPartId + vLevel;
    }

    /// <summary>
    /// Returns -1 when the suit or the config row for vPartId is missing, or when no stored part
    /// shares its family.
    /// </summary>
    public int GetSuitPartLevelId(int vSuitId, int vPartId)
    {
        int nPartId = -1;

        SMDMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null)
        {
            return nPartId;
        }

        FB_MaiDianPart vPartData = FB_MaiDianPartProvider.Instance.GetDataById(vPartId);
        if (vPartData != null)
        {
            for (int i = 0; i < vSuit.Parts.Count; i++)
            {
                if (vPartData.IsLevelHundred)
                {
                    //非同系部件，跳过
                    if (vSuit.Parts[i].Id / 1000 != vPartId / 1000)
                    {
                        continue;
                    }

                    // For a hundred-level family, 52003 with a stored level of 45 gives 52045.
                    nPartId = ((vPartId / 1000)*1000) + vSuit.Parts[i].Level;
                    break;
                }
                else
                {
                    //非同系部件，跳过
                    if (vSuit.Parts[i].Id / 10 != (vPartId / 10))
                    {
                        continue;
                    }

                    // For a ten-level family, 1230 with a stored level of 4 gives 1234.
                    nPartId = ((vPartId / 10) * 10) + vSuit.Parts[i].Level;
                    break;
                }
            }
        }

        return nPartId;
    }

    public SMDMaiDianSuit GetSuitUnit(int vSuitId)
    {
        for (int i = 0; i < m_SuitList.Count; i++)
        {
            if (m_SuitList[i].Id == vSuitId)
            {
                return m_SuitList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Matches by id/10, so any level of the same part is found. Returns null when the suit or its
    /// part list is missing.
    /// </summary>
    public SMDMaiDianPart GetPartUnit(int vSuitId, int vPartId)
    {
        SMDMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null || null == vSuit.Parts)
        {
            return null;
        }
        for (int i = 0; i < vSuit.Parts.Count; i++)
        {
            if (vSuit.Parts[i].Id / 10 == vPartId / 10)
            {
                return vSuit.Parts[i];
            }
        }

        return null;
    }

    //检测所有部件的红点
    public bool CanShowGuiZeLingYuRedPoint()
    {
        // Iterates every config suit of system 601. Suits the player has no data for count as
        // false through CanShowSuitUnitRedPoint.
        foreach (KeyValuePair<int, FB_MaiDianSuit> kv in FB_MaiDianSuitProvider.Instance.GetData())
        {
            //System为601才算是规则领域
            if (kv.Value.System == 601)
            {
                if (CanShowSuitUnitRedPoint(kv.Value.ID))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The checks stop at the first true: part level-up first, then activation, then CanLevelUp.
    /// </summary>
    public bool CanShowSuitUnitRedPoint(int vSuitId)
    {
        if (GetSuitUnit(vSuitId) == null)
        {
            return false;
        }

        //升级  激活判断
        if (CanShowSuitUnitLvUpRedPoint(vSuitId) ||
           CanShowSuitUnitActiveRedPoint(vSuitId) || CanLevelUp(vSuitId))
        {
            return true;
        }
        return false;
    }

    //部件可升级判断
    public bool CanShowSuitUnitLvUpRedPoint(int vSuitId)
    {
        SMDMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null)
        {
            return false;
        }
        for (int i = 0; i < vSuit.Parts.Count; i++)
        {
            if (CanShowPartUnitLvUpRedPoint(vSuitId, vSuit.Parts[i].Id))
            {
                return true;
            }
        }
        return false;
    }

    public bool CanShowPartUnitLvUpRedPoint(int vSuitId, int vPartId)
    {
        if (GetPartUnit(vSuitId, vPartId) == null)
        {
            return false;
        }

        // Rebuilds the id from the stored part's family and current level, so the cost read below
        // is that of the current row.
        int nPartId = GetSuitPartLevelId(vSuitId, vPartId);

        FB_MaiDianPart vPartData = FB_MaiDianPartProvider.Instance.GetDataById(nPartId);
        // A negative PayItem turns the hint off, while a PayItem of 0 passes as soon as the row
        // exists.
        if (vPartData == null || vPartData.PayItem < 0)
        {
            return false;
        }

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vPartData.PayItemID)
            >= vPartData.PayItem)
        {
            return true;
        }

        return false;
    }

    	//规则领域未激活进行判断
    public bool CanShowSuitUnitActiveRedPoint(int vSuitId)
    {
        SMDMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null)
        {
            return false;
        }

        bool bCanActive = true;
        for (int i = 0; i < vSuit.Parts.Count; i++)
        {
            if (vSuit.Parts[i].Level < 1)
            {
                bCanActive = false;
                break;
            }
        }
        // The suit can be activated only while it is still at level 0 and every part is at level 1
        // or above; a suit with no parts passes the part test.
        return vSuit.Level == 0 && bCanActive;
    }

    //检测规则领域是否可升级
    public bool CanLevelUp(int vSuitId)
    {
        SMDMaiDianSuit vSuit = GetSuitUnit(vSuitId);
        if (vSuit == null)
        {
            return false;
        }
        int count = -1;
        for (int i = 0; i < vSuit.Parts.Count; i++)
        {

            // Looks at the row just after each stored part id. For example, part 1234 whose next
            // row needs 3 of its item, with 5 owned, gives true. A missing next row for any part
            // returns false at once, even if later parts could still level up.
            FB_MaiDianPart vNextPart = FB_MaiDianPartProvider.Instance.GetDataById(vSuit.Parts[i].Id + 1);
            count = vNextPart == null ? -1 : GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vNextPart.PayItemID);
            if (GetNextCount(vSuit.Parts[i].Id) < 0)
            {
                return false;
            }
            else if (GetNextCount(vSuit.Parts[i].Id) <= count)
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Returns -1 for a missing next row, which keeps it apart from a real cost of 0.
    /// </summary>
    private int GetNextCount(int currid)
    {
        FB_MaiDianPart nextpart = FB_MaiDianPartProvider.Instance.GetDataById((currid + 1));
        if (nextpart == null)
        {
            return -1;
        }
        return nextpart.PayItem;
    }
}
