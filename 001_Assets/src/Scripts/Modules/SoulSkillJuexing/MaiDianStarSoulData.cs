/*
 * Holds the player's data for suits of system 602: the active suit IDs, the full suit list as
 * received, and a filtered list of the suits that are currently open. Init and UpdateData store a
 * new full list, and RefreshData reuses the stored one. All three rebuild the filtered list from
 * GetOpenSuitId, which reads the stored full list, so that list must be assigned before filtering.
 * CheckMaiDianStarSoulRedPoint then checks the filtered list against the suit and part tables and
 * the backpack to find whether any suit can be unlocked or any part's cost is covered.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class MaiDianStarSoulData
{
    /// <summary>
    /// Suit IDs that the widgets treat as active; the position of an ID in this list is sent as the
    /// slot index when a suit is rested.
    /// </summary>
    private List<int> m_activeList;
    /// <summary>
    /// Subset of m_oldSuitList holding only the suits that GetOpenSuitId reports open; it is
    /// rebuilt in place with Clear and Add, so references to this list object stay valid across
    /// refreshes.
    /// </summary>
    private List<SMDMaiDianSuit> m_suitList;
    /// <summary>
    /// Full, unfiltered suit list as last passed to Init or UpdateData; GetOpenSuitId looks here
    /// for parts already above level 0.
    /// </summary>
    private List<SMDMaiDianSuit> m_oldSuitList;

    public List<int> ActiveList { get => m_activeList; set => m_activeList = value; }
    public List<SMDMaiDianSuit> SuitList { get => m_suitList; set => m_suitList = value; }
    public List<SMDMaiDianSuit> OldSuitList { get => m_oldSuitList; set => m_oldSuitList = value; }

    public MaiDianStarSoulData()
    {
        m_activeList = new List<int>();
        m_suitList = new List<SMDMaiDianSuit>();
        m_oldSuitList = new List<SMDMaiDianSuit>();
    }

    /// <summary>
    /// m_oldSuitList is assigned before GetOpenSuitId runs because the open check looks up leveled
    /// parts in it; filtering first would test against the previous list.
    /// </summary>
    public void Init(List<int> activeList, List<SMDMaiDianSuit> suitList)
    {
        CleanUp();
        m_activeList = activeList;
        m_oldSuitList = suitList;
        var suitIdList = GetOpenSuitId();
        m_suitList.Clear();
        for (int i = 0; i < suitList.Count; i++)
        {
            if (suitIdList.Contains(suitList[i].Id))
            {
                m_suitList.Add(suitList[i]);
            }
        }
    }

    /// <summary>
    /// Re-filters the stored full list without new suit data, so a suit can appear once the
    /// player's level, the date or the backpack now meets its condition.
    /// </summary>
    public void RefreshData()
    {
        var suitIdList = GetOpenSuitId();
        m_suitList.Clear();
        for (int i = 0; i < m_oldSuitList.Count; i++)
        {
            if (suitIdList.Contains(m_oldSuitList[i].Id))
            {
                m_suitList.Add(m_oldSuitList[i]);
            }
        }
    }

    /// <summary>
    /// Works like Init but leaves the active list as it is; the new list is stored before filtering
    /// for the same reason.
    /// </summary>
    public void UpdateData(List<SMDMaiDianSuit> suitList)
    {
        m_oldSuitList = suitList;
        var suitIdList = GetOpenSuitId();
        m_suitList.Clear();
        for (int i = 0; i < suitList.Count; i++)
        {
            if (suitIdList.Contains(suitList[i].Id))
            {
                m_suitList.Add(suitList[i]);
            }
        }
    }

    /// <summary>
    /// Returns the IDs of table rows with System 602 that are open. Switch 1 tests player level and
    /// Switch 2 tests days since server open against Conditon, and any other Switch value never
    /// opens a row. A row that fails its threshold still opens if the backpack holds the pay item
    /// of any of its parts, or if the stored suit with that ID has a part above level 0. Example:
    /// Switch 1, Conditon 30, level 25, no items, stored part at level 1 gives an open suit.
    /// </summary>
    private List<int> GetOpenSuitId()
    {
        List<int> list = new List<int>();
        list.Clear();
        List<FB_MaiDianSuit> suitTabList = FB_MaiDianSuitProvider.Instance.ListData;
        for (int i = 0; i < suitTabList.Count; ++i)
        {
            if(suitTabList[i].System == 602)
            {
                switch (suitTabList[i].Switch)
                {
                    case 1:
                        // 等级达到时开启相应的麦点
                        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= suitTabList[i].Conditon)
                        {
                            list.Add(suitTabList[i].ID);
                        }
                        else
                        {
                            bool isHaveAnyPart = false;
                            for (int j = 0; j < suitTabList[i].ItemListLength; j++)
                            {
                                // Each item-list entry is looked up at its value minus one, and
                                // the pay item of that part row is checked in the backpack; a
                                // missing row is skipped.
                                FB_MaiDianPart itemTab = FB_MaiDianPartProvider.Instance.GetDataById(suitTabList[i].GetItemList(j) - 1);
                                if (itemTab != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemTab.PayItemID) > 0)
                                {
                                    isHaveAnyPart = true;
                                    break;
                                }
                            }
                            if (!isHaveAnyPart)
                            {
                                // A part already above level 0 in the stored list keeps the suit
                                // open even when none of its items are in the backpack.
                                for (int j = 0; j < OldSuitList.Count; ++j)
                                {
                                    if (OldSuitList[j].Id == suitTabList[i].ID)
                                    {
                                        for (int k = 0; k < OldSuitList[j].Parts.Count; ++k)
                                        {
                                            if(OldSuitList[j].Parts[k].Level > 0)
                                            {
                                                isHaveAnyPart = true;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                            if (isHaveAnyPart)
                            {
                                list.Add(suitTabList[i].ID);
                            }
                        }
                        break;
                    // Only the year, month and day of the server open date are passed, so the time
                    // of day is dropped before IsAfterDays compares the date against Conditon.
                    case 2:
                        // 在时间范围内开启相应的麦点
                        if (TimeCheckHelp.IsAfterDays(new System.DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year,
                            GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day),
                            suitTabList[i].Conditon))
                        {
                            list.Add(suitTabList[i].ID);
                        }
                        else
                        {
                            bool isHaveAnyPart = false;
                            for (int j = 0; j < suitTabList[i].ItemListLength; j++)
                            {
                                FB_MaiDianPart itemTab = FB_MaiDianPartProvider.Instance.GetDataById(suitTabList[i].GetItemList(j) - 1);
                                if (itemTab != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemTab.PayItemID) > 0)
                                {
                                    isHaveAnyPart = true;
                                    break;
                                }
                            }
                            if (!isHaveAnyPart)
                            {
                                for (int j = 0; j < OldSuitList.Count; ++j)
                                {
                                    if (OldSuitList[j].Id == suitTabList[i].ID)
                                    {
                                        for (int k = 0; k < OldSuitList[j].Parts.Count; ++k)
                                        {
                                            if (OldSuitList[j].Parts[k].Level > 0)
                                            {
                                                isHaveAnyPart = true;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                            if (isHaveAnyPart)
                            {
                                list.Add(suitTabList[i].ID);
                            }
                        }
                        break;
                }
            }            
        }
        return list;
    }

    private void CleanUp()
    {
        m_activeList.Clear();
        m_suitList.Clear();
    }

    /// <summary>
    /// Stops at the first suit that has something to act on and returns true; returns false for an
    /// empty filtered list.
    /// </summary>
    public bool CheckMaiDianStarSoulRedPoint()
    {
        bool redFlag = false;
        for (int i = 0; i < m_suitList.Count; ++i)
        {
            // A level-0 suit can unlock when every received part is at level 1 or more and there
            // are at least as many parts as positive entries in the table's item list. Example:
            // item list [11, 12, 0] gives partCount 2, so a suit with a single level-1 part cannot
            // unlock. If the table row is missing, only the part levels are checked.
            if (m_suitList[i].Level == 0)
            {
                //判断是否能够解锁
                bool isCanUnLock = true;
                for(int j = 0; j < m_suitList[i].Parts.Count; ++j)
                {
                    if(m_suitList[i].Parts[j].Level < 1)
                    {
                        isCanUnLock = false;
                        break;
                    }
                }
                int partCount = 0;
                FB_MaiDianSuit tab = FB_MaiDianSuitProvider.Instance.GetDataById(m_suitList[i].Id);
                if (tab != null)
                {
                    for (int j = 0; j < tab.ItemListLength; ++j)
                    {
                        if (tab.GetItemList(j) > 0) partCount++;
                    }
                    if (m_suitList[i].Parts.Count < partCount)
                    {
                        isCanUnLock = false;
                    }
                }
                if (isCanUnLock)
                {
                    redFlag = true;
                    break;
                }
                else
                {
                    //判断皮肤部件能否解封
                    for (int j = 0; j < m_suitList[i].Parts.Count; ++j)
                    {
                        // While the suit is still locked, only parts at level 0 are checked for
                        // their cost.
                        if(m_suitList[i].Parts[j].Level == 0 )
                        {
                            // The part row is read at Id + Level, so part 1001 at level 0 reads
                            // row 1001 and at level 2 reads row 1003. The flag is set when the
                            // backpack holds at least PayItem of PayItemID.
                            FB_MaiDianPart partTab = FB_MaiDianPartProvider.Instance.GetDataById(m_suitList[i].Parts[j].Id + m_suitList[i].Parts[j].Level);
                            if (partTab != null && partTab.PayItemID > 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(partTab.PayItemID) >= partTab.PayItem)
                            {
                                redFlag = true;
                                break;
                            }
                        }                        
                    }
                }
                if (redFlag) break;
            }
            else
            {
                //判断皮肤部件能否解封
                for (int j = 0; j < m_suitList[i].Parts.Count; ++j)
                {
                    // For a suit above level 0, every part is checked whatever its level, using
                    // the same Id + Level row.
                    FB_MaiDianPart partTab = FB_MaiDianPartProvider.Instance.GetDataById(m_suitList[i].Parts[j].Id + m_suitList[i].Parts[j].Level);
                    if (partTab != null && partTab.PayItemID > 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(partTab.PayItemID) >= partTab.PayItem)
                    {
                        redFlag = true;
                        break;
                    }
                }
            }
            
            if (redFlag) break;
        }
        return redFlag;
    }
}
