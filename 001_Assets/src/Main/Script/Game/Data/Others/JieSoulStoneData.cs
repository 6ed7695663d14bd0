/*
 * Keeps the player's JieSoul stone entries as id and level pairs, filled by Init and updated by
 * AddJieSoulStoneUnit. It checks them against the JieSoul stone config and the bag to decide
 * whether any stone can be levelled, which drives a red point.
 */
using System.Collections.Generic;
using Shark;

public class JieSoulStoneData
{
    private List<SMDJieSoulStoneUnit> m_lstJieSoulStoneList = new List<SMDJieSoulStoneUnit>();

    public List<SMDJieSoulStoneUnit> JieSoulStoneList
    {
        get { return m_lstJieSoulStoneList; }
    }

    public int JieSoulSelectIndex = -1;

    public JieSoulStoneData()
    {
        m_lstJieSoulStoneList.Clear();
    }

    /// <summary>
    /// Replaces the contents with the given units. The list object itself stays the same, so
    /// references taken from JieSoulStoneList stay valid.
    /// </summary>
    public void Init(List<SMDJieSoulStoneUnit> list)
    {
        m_lstJieSoulStoneList.Clear();
        m_lstJieSoulStoneList.AddRange(list);
    }

    /// <summary>
    /// Updates the level of an existing id in place or appends a new unit, so each id appears only
    /// once.
    /// </summary>
    public void AddJieSoulStoneUnit(int nId, int nLevel)
    {
        for (int i = 0; i < m_lstJieSoulStoneList.Count; i++)
        {
            if (m_lstJieSoulStoneList[i].Id == nId)
            {
                m_lstJieSoulStoneList[i].Level = nLevel;
                return;
            }
        }

        SMDJieSoulStoneUnit item = new SMDJieSoulStoneUnit();
        item.Id = nId;
        item.Level = nLevel;
        m_lstJieSoulStoneList.Add(item);
    }

    /// <summary>
    /// Ids that were never added report level 0.
    /// </summary>
    public int GetJieSoulStoneLevel(int nId)
    {
        for (int i = 0; i < m_lstJieSoulStoneList.Count; i++)
        {
            if (m_lstJieSoulStoneList[i].Id == nId)
            {
                return m_lstJieSoulStoneList[i].Level;
            }
        }

        return 0;
    }

    public bool CanShowRedPoint()
    {
        List<FB_JieSoulStone> lstData = FB_JieSoulStoneProvider.Instance.ListData;
        for (int i = 0; i < lstData.Count; i++)
        {
            if (CanLevelUp(lstData[i].Id))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// All of these are needed, checked in order: a config row, a current level below the row's
    /// Level cap, at least one ItemID in the bag, a common item row for that item, and a player
    /// level of at least its MinLevelRequire.
    /// </summary>
    public bool CanLevelUp(int nId)
    {
        FB_JieSoulStone carryData = FB_JieSoulStoneProvider.Instance.GetDataById(nId);
        if (carryData == null)
        {
            return false;
        }

        if (GetJieSoulStoneLevel(nId) >= carryData.Level)
        {
            return false;
        }

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(carryData.ItemID) <= 0)
        {
            return false;
        }

        FB_CommonItem carryItemData = FB_CommonItemProvider.Instance.GetDataById(carryData.ItemID);
        if (carryItemData == null)
        {
            return false;
        }

        int MinLevelRequire = carryItemData.MinLevelRequire;
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < MinLevelRequire)
        {
            return false;
        }

        return true;
    }
}
