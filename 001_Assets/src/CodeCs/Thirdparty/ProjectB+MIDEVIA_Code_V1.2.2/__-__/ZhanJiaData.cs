/*
 * Keeps the client's copy of the war-record book. Init loads a server snapshot, and later calls
 * edit it in place as items are added, equipped, unequipped, decomposed or levelled. Most lookups
 * search the snapshot's BagList and EquipedList, reached through GetSeasonDataList.
 * m_ZhanJiaBagList and m_ZhanJiaEquipList are separate lists that point at the same SMDSeasonData
 * entries, and IsInBag, GetShenWangBagCount and GetIsActivationCount read those instead. Each
 * season entry holds an EquipList of items keyed by Guid and slot Component, plus make and
 * practice level lists. Red-point checks combine these with table rows and the two point balances,
 * and a painting section and a chapter-training section keep their own state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;

/// <summary>
/// 战纪本数据
/// </summary>
public class ZhanJiaData
{
    private bool m_isPlayedMov;

    /// <summary>
    /// Filled by Init and by AddZhanJiaItem. Items moved or deleted inside a season entry show up
    /// here as well, because this list and the snapshot's list point at the same entry objects.
    /// </summary>
    private readonly List<SMDSeasonData> m_ZhanJiaBagList = new List<SMDSeasonData>();
    private readonly List<SMDSeasonData> m_ZhanJiaEquipList = new List<SMDSeasonData>();
    /// <summary>
    /// -1 marks a value as unset. CleanUp restores -1 and Init overwrites it from the snapshot.
    /// </summary>
    private long m_CurrGuid = -1;
    private long m_CurrIntegral = -1;
    private long m_PracticeIntegral = -1;
    private int m_CurrSeasonId = -1;
    /// <summary>
    /// Null until Init or SysZhanJiaPaintingData sets it. Every painting method below reads it with
    /// no null check, so one of those two must run first.
    /// </summary>
    private SMDZhanJiaPainting m_ZhanJiaPaintingData;
    private SMDShenWangZhanJingData m_TotalData;

    // GetSMDShenWangEquip / GetZhanJiaByComponent 的 nType：身上穿着的战甲（Define.k_ZhanJiaEquiped）
    public enum ZhangJiaShowSate
    {
        Show = Define.k_ZhanJiaEquiped,
    }

    public enum ZhangJiaState
    {
        Have = Define.k_ZhanJiaEquiped,
    }

    public List<int> m_CSShopItems = new List<int>();
    private int m_CurCSChapterId; //血钻培训-当前章节
    public bool m_CanNext; //血钻培训-当前推关数是否能跳关 
    private bool m_ShowNextBtn; //血钻培训-修改跳关标志 true显示跳关按钮
    public int m_CSShopId = -1;

    public List<SMDZhanJiaPlayerData> m_RankList = null; //战纪排行榜数据
    public int m_SelfIndex = -1;// 排行榜自己的排名
    public string m_SelfServerName = "";// 排行榜自己的服务器
    public bool m_ShowNextSelect = false;

    public ZhanJiaData()
    {
        // CleanUp runs first so the lists and markers start empty. The chapter and skip-button
        // flag are then reloaded from PlayerPreferenceData. CleanUp never resets them, so they
        // survive later Init calls.
        CleanUp();
        m_CurCSChapterId = PlayerPreferenceData.ShenWangZhanJiaCurId;
        m_ShowNextBtn = PlayerPreferenceData.ShowShenWangZhanJiaCSNextBtn;
    }

    /// <summary>
    /// Returns the list itself, not a copy.
    /// </summary>
    public List<SMDSeasonData> ZhanJiaBagList
    {
        get { return m_ZhanJiaBagList; }
    }

    public List<SMDSeasonData> ZhanJiaEquipList
    {
        get { return m_ZhanJiaEquipList; }
    }

    public bool IsPlayedMov
    {
        get { return m_isPlayedMov; }
        set { m_isPlayedMov = value; }
    }

    public long CurrGuid
    {
        get { return m_CurrGuid; }
        set { m_CurrGuid = value; }
    }

    public long CurrIntegral
    {
        get { return m_CurrIntegral; }
        set { m_CurrIntegral = value; }
    }

    public long PracticeIntegral
    {
        get { return m_PracticeIntegral; }
        set { m_PracticeIntegral = value; }
    }

    public int CurrSeasonId
    {
        get { return m_CurrSeasonId; }
        set { m_CurrSeasonId = value; }
    }

    public SMDZhanJiaPainting ZhanJiaPaintingData
    {
        get { return m_ZhanJiaPaintingData; }
    }

    /// <summary>
    /// 清理
    /// </summary>
    public void CleanUp()
    {
        // With the snapshot dropped, the next GetSeasonDataList call goes through
        // GetSMDShenWangZhanJingData and gets a fresh container.
        m_TotalData = null;

        m_ZhanJiaBagList.Clear();
        m_ZhanJiaEquipList.Clear();

        m_CurrGuid = -1;
        m_CurrIntegral = -1;
        m_PracticeIntegral = -1;
        m_CurrSeasonId = -1;

        m_isPlayedMov = false;

        m_ZhanJiaPaintingData = null;
    }

    /// <summary>
    /// 获取战纪列表
    /// </summary>
    /// <param name="nSeasonId">战纪章节</param>
    /// <param name="nType">1：战纪库 2：已装备</param>
    /// <returns></returns>
    public List<SMDShenWangEquip> GetSMDShenWangEquip(int nSeasonId, int nType)
    {
        // Returns the live EquipList of the first season entry with that id, so adding or removing
        // through it changes the store. Null means the season has no entry on that side, which is
        // not the same as an empty list.
        List<SMDSeasonData> TempSeasonData = GetSeasonDataList(nType);
        for (int i = 0; i < TempSeasonData.Count; ++i)
        {
            if (TempSeasonData[i].SeasonId == nSeasonId)
            {
                return TempSeasonData[i].EquipList;
            }
        }
        return null;
    }

    /// <summary>
    /// 符文说明：1 最上面一排二方格;2 中间一排左面;3 中间一排中面;4 中间一排右面;5 最下面一排左面;6 最下面一排中面;7 最下面一排右面
    /// </summary>
    /// <param name="seasonid"></param>
    /// <param name="component"></param>
    /// <returns></returns>
    public SMDShenWangEquip GetEquipedZhanJiaByComponent(int seasonid, int component)
    {
        // Null both when the season has no equipped entry and when nothing sits in that slot.
        List<SMDShenWangEquip> tempList = GetSMDShenWangEquip(seasonid, Define.k_ZhanJiaEquiped);
        if (tempList == null)
        {
            return null;
        }
        for (int i = 0; i < tempList.Count; ++i)
        {
            if (tempList[i].Component == component)
            {
                return tempList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取SMDShenWangEquip数据
    /// </summary>
    /// <param name="nSeasonId"></param>
    /// <param name="nType"></param>
    /// <param name="component"></param>
    /// <returns></returns>
    public SMDShenWangEquip GetZhanJiaByComponent(int nSeasonId, int nType, int component)
    {
        // Unlike GetEquipedZhanJiaByComponent, nType picks the side here. Every season entry with
        // a matching id is searched, not only the first.
        List<SMDSeasonData> TempSeasonData = GetSeasonDataList(nType);
        for (int i = 0; i < TempSeasonData.Count; ++i)
        {
            if (TempSeasonData[i].SeasonId == nSeasonId)
            {
                for (int z = 0; z < TempSeasonData[i].EquipList.Count; ++z)
                {
                    if (TempSeasonData[i].EquipList[z].Component == component)
                    {
                        return TempSeasonData[i].EquipList[z];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取SMDShenWangEquip数据
    /// </summary>
    /// <param name="nSeasonId"></param>
    /// <param name="nType"></param>
    /// <param name="lGuid"></param>
    /// <returns></returns>
    public SMDShenWangEquip GetZhanJiaByGuid(int nSeasonId, int nType, long lGuid)
    {
        List<SMDSeasonData> TempSeasonData = GetSeasonDataList(nType);
        for (int i = 0; i < TempSeasonData.Count; ++i)
        {
            if (TempSeasonData[i].SeasonId == nSeasonId)
            {
                for (int z = 0; z < TempSeasonData[i].EquipList.Count; ++z)
                {
                    if (TempSeasonData[i].EquipList[z].Guid == lGuid)
                    {
                        return TempSeasonData[i].EquipList[z];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 通过Component获取SMDSeasonData
    /// </summary>
    /// <param name="nSeasonId"></param>
    /// <param name="nType"></param>
    /// <param name="nComponent"></param>
    /// <returns></returns>
    private SMDSeasonData GetSMDSeasonDataByComponent(int nSeasonId, int nType, int nComponent)
    {
        // Returns the season entry rather than the item. The make and practice level helpers use
        // it to reach the level lists of the entry that holds something in the slot.
        List<SMDSeasonData> TempSeasonData = GetSeasonDataList(nType);
        for (int i = 0; i < TempSeasonData.Count; ++i)
        {
            if (TempSeasonData[i].SeasonId == nSeasonId)
            {
                for (int z = 0; z < TempSeasonData[i].EquipList.Count; ++z)
                {
                    if (TempSeasonData[i].EquipList[z].Component == nComponent)
                    {
                        return TempSeasonData[i];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 通过SeasonId获取SMDSeasonData
    /// </summary>
    /// <param name="nSeasonId"></param>
    /// <param name="nType"></param>
    /// <returns></returns>
    public SMDSeasonData GetSMDSeasonDataBySeasonId(int nSeasonId, int nType)
    {
        List<SMDSeasonData> TempSeasonData = GetSeasonDataList(nType);
        for (int i = 0; i < TempSeasonData.Count; ++i)
        {
            if (TempSeasonData[i].SeasonId == nSeasonId)
            {
                return TempSeasonData[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 通过GUID查找SMDSeasonData所位于的SeasonId
    /// </summary>
    /// <param name="lGuid"></param>
    /// <returns></returns>
    public SMDSeasonData GetSMDSeasonDataByGuid(long lGuid)
    {
        // Searches the bag first, then the equipped side, so a guid found in both resolves to its
        // bag entry.
        List<SMDSeasonData> TempSeasonData = GetSeasonDataList(Define.k_ZhanJiaBag);
        for (int i = 0; i < TempSeasonData.Count; ++i)
        {
            for (int z = 0; z < TempSeasonData[i].EquipList.Count; ++z)
            {
                if (TempSeasonData[i].EquipList[z].Guid == lGuid)
                {
                    return TempSeasonData[i];
                }
            }
        }

        TempSeasonData = GetSeasonDataList(Define.k_ZhanJiaEquiped);
        for (int i = 0; i < TempSeasonData.Count; ++i)
        {
            for (int z = 0; z < TempSeasonData[i].EquipList.Count; ++z)
            {
                if (TempSeasonData[i].EquipList[z].Guid == lGuid)
                {
                    return TempSeasonData[i];
                }
            }
        }

        return null;
    }

    public SMDSeasonData GetSMDSeasonDataByGuid(int nType, long lGuid)
    {
        // Single-side form. SortBagItem calls it with the bag, so for that caller items that are
        // only equipped count as not found.
        List<SMDSeasonData> TempSeasonData = GetSeasonDataList(nType);
        for (int i = 0; i < TempSeasonData.Count; ++i)
        {
            for (int z = 0; z < TempSeasonData[i].EquipList.Count; ++z)
            {
                if (TempSeasonData[i].EquipList[z].Guid == lGuid)
                {
                    return TempSeasonData[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 获取战纪数据
    /// </summary>
    /// <returns></returns>
    public SMDShenWangZhanJingData GetSMDShenWangZhanJingData()
    {
        // Created on first use, so callers before Init get an object rather than null.
        if (m_TotalData == null)
        {
            m_TotalData = new SMDShenWangZhanJingData();
        }
        return m_TotalData;
    }

    public List<SMDSeasonData> GetSeasonDataList(int nType)
    {
        SMDShenWangZhanJingData TmpData = GetSMDShenWangZhanJingData();
        // Any nType other than Define.k_ZhanJiaBag selects EquipedList, not just the equipped
        // constant.
        if (nType == Define.k_ZhanJiaBag)
        {
            return TmpData.BagList;
        }
        return TmpData.EquipedList;
    }

    /// <summary>
    /// 检测战纪Item是否在Bag中
    /// </summary>
    /// <returns></returns>
    public bool IsInBag(long lGuid)
    {
        // Walks m_ZhanJiaBagList rather than the snapshot, so only season entries that were also
        // added to this list are searched.
        for (int i = 0; i < m_ZhanJiaBagList.Count; ++i)
        {
            for (int j = 0; j < m_ZhanJiaBagList[i].EquipList.Count; ++j)
            {
                if (m_ZhanJiaBagList[i].EquipList[j].Guid == lGuid)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 初始化战纪本数据
    /// </summary>
    /// <param name="vData">数据包</param>
    public void Init(SMDShenWangZhanJingData vData)
    {
        // CleanUp runs first, so a second Init replaces the contents of the two lists instead of
        // appending to them.
        CleanUp();
        m_TotalData = vData;
        // AddRange copies the entry references into the separate lists. The entries themselves
        // stay shared with vData.
        m_ZhanJiaBagList.AddRange(vData.BagList);
        m_ZhanJiaEquipList.AddRange(vData.EquipedList);

        m_CurrGuid = vData.CurrGuid;
        m_CurrIntegral = vData.CurrIntegral;
        m_PracticeIntegral = vData.PracticeIntegral;
        m_CurrSeasonId = vData.CurrSeasonId;
        m_isPlayedMov = vData.IsMov;

        // Taken by reference from vData, so the painting setters below write into vData's own
        // object.
        m_ZhanJiaPaintingData = vData.ZhanJiaPaintingData;
    }

    /// <summary>
    /// 添加战纪本物品
    /// </summary>
    /// <param name="list">战纪数据</param>
    public void AddZhanJiaItem(List<SMDShenWangEquip> list)
    {
        SMDSeasonData tmpSMDSeasonData = null;
        List<SMDSeasonData> TmpZhanJiaBagList = GetSeasonDataList(Define.k_ZhanJiaBag);
        // New items always go into the current season's bag entry. If there is none, a new entry
        // is made and added to both the snapshot's BagList and m_ZhanJiaBagList, so lookups and
        // bag counts both see it.
        tmpSMDSeasonData = GetSMDSeasonDataBySeasonId(m_CurrSeasonId, Define.k_ZhanJiaBag);
        if (tmpSMDSeasonData == null)
        {
            tmpSMDSeasonData = new SMDSeasonData();
            tmpSMDSeasonData.SeasonId = m_CurrSeasonId;
            TmpZhanJiaBagList.Add(tmpSMDSeasonData);
            if (!m_ZhanJiaBagList.Contains(tmpSMDSeasonData))
            {
                m_ZhanJiaBagList.Add(tmpSMDSeasonData);
            }
        }

        SMDShenWangEquip tmpEquip = null;
        // A Component of 100 marks a stack whose Num holds a count. The stored one is found first
        // so incoming ones can update it.
        for (int j = 0; j < tmpSMDSeasonData.EquipList.Count; ++j)
        {
            if (tmpSMDSeasonData.EquipList[j].Component == 100)
            {
                tmpEquip = tmpSMDSeasonData.EquipList[j];
                break;
            }
        }

        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].Component == 100)
            {
                // An incoming 100 entry overwrites the stored Num rather than adding to it: stored
                // 5 and incoming 8 gives 8. With no stored 100 entry, each incoming one is
                // appended, so two in the same list would both be added.
                if (tmpEquip != null)
                {
                    tmpEquip.Num = list[i].Num;
                    continue;
                }
            }

            tmpSMDSeasonData.EquipList.Add(list[i]);
        }
    }

    /// <summary>
    /// 修战纪背包是否已满
    /// </summary>
    /// <param name="nCount">要新加的道具数量</param>
    /// <returns></returns>
    public bool IsShenWangZhanJiaBagFull(int nCount = 0)
    {
        // Counts every entry in every bag season, with a 100 stack counting as one entry. 499
        // stored plus 1 new makes 500, which is not full; 500 plus 1 is full.
        if (GetShenWangBagCount() + nCount > 500)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取战纪背包数量
    /// </summary>
    /// <returns></returns>
    public int GetShenWangBagCount()
    {
        int nCount = 0;
        for (int i = 0; i < m_ZhanJiaBagList.Count; ++i)
        {
            nCount += m_ZhanJiaBagList[i].EquipList.Count;
        }
        return nCount;
    }

    /// <summary>
    /// 更新战纪Data
    /// </summary>
    /// <param name="nSeasonId">SeasonId</param>
    /// <param name="nType">战纪库 or 战纪装备</param>
    /// <param name="nEquipData">战纪数据</param>
    public void UpdateShenWangEquipData(int nSeasonId, int nType, SMDShenWangEquip nEquipData)
    {
        // Moves a copy to the opposite side: for nType bag it goes into the equipped list, for
        // equipped it goes into the bag. Nothing happens at all when the season has no entry on
        // the receiving side.
        List<SMDShenWangEquip> nTempZhanJiaData = GetSMDShenWangEquip(nSeasonId, nType == Define.k_ZhanJiaBag ? Define.k_ZhanJiaEquiped : Define.k_ZhanJiaBag);
        if (nTempZhanJiaData != null)
        {
            // Only Guid, TabId and Component are copied. Other fields such as Num stay behind with
            // the original.
            SMDShenWangEquip nTmpData = new SMDShenWangEquip();
            nTmpData.Guid = nEquipData.Guid;
            nTmpData.TabId = nEquipData.TabId;
            nTmpData.Component = nEquipData.Component;
            nTempZhanJiaData.Add(nTmpData);
            List<SMDShenWangEquip> nTempList = GetSMDShenWangEquip(nSeasonId, nType);

            // The source item is then removed. On the equipped side the first entry in that slot
            // is removed; in the bag the entry with that Guid is removed. If nothing matches, the
            // copy stays and the original remains as well.
            if (nType == Define.k_ZhanJiaEquiped)
            {
                if (nTempList != null)
                {
                    for (int j = 0; j < nTempList.Count; ++j)
                    {
                        if (nTempList[j].Component == nEquipData.Component)
                        {
                            nTempList.RemoveAt(j);
                            return;
                        }
                    }
                }
            }
            else if (nType == Define.k_ZhanJiaBag)
            {
                if (nTempList != null)
                {
                    for (int j = 0; j < nTempList.Count; ++j)
                    {
                        if (nTempList[j].Guid == nEquipData.Guid)
                        {
                            nTempList.RemoveAt(j);
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 装备战纪
    /// </summary>
    /// <param name="nSeasonId">战纪Id</param>
    /// <param name="lGuid">战纪Guid</param>
    public void EquipZhanJiaItem(int nSeasonId, long lGuid)
    {
        // Only items in that season's bag can be equipped. A missing item or a missing table row
        // ends the call with nothing changed.
        SMDShenWangEquip nSMDShenWangEquip = GetZhanJiaByGuid(nSeasonId, Define.k_ZhanJiaBag, lGuid);
        if (nSMDShenWangEquip == null)
        {
            return;
        }

        FB_ShenWangZhanJiaEquip vData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(nSMDShenWangEquip.TabId);
        if (vData == null)
        {
            return;
        }

        // The slot comes from the table row, not from the item. If the slot is taken, the worn
        // item must first go back to the bag, which needs one free bag place; a full bag stops the
        // whole equip.
        SMDShenWangEquip nTmpFirst = GetZhanJiaByComponent(nSeasonId, Define.k_ZhanJiaEquiped, vData.Component);
        if (nTmpFirst != null)
        {
            if (IsShenWangZhanJiaBagFull(1))
            {
                return;
            }
            UpdateShenWangEquipData(nSeasonId, Define.k_ZhanJiaEquiped, nTmpFirst);
        }

        // Set before the move, because the equipped copy takes its Component from this object, so
        // it lands in the table's slot.
        nSMDShenWangEquip.Component = vData.Component; //更新部位
        UpdateShenWangEquipData(nSeasonId, Define.k_ZhanJiaBag, nSMDShenWangEquip);//刷新数据 
        // The sound plays even if UpdateShenWangEquipData found no equipped entry for the season
        // and moved nothing.
        GameManager.gameManager.SoundManager.PlaySoundEffect(23020, 1f);
    }

    /// <summary>
    /// 卸下战纪
    /// </summary>
    /// <param name="nSeasonId">战纪Id</param>
    /// <param name="lGuid">战纪Guid</param>
    public void UnEquipZhanJiaItem(int nSeasonId, long lGuid)
    {
        // The item needs a table row and the bag needs one free place; otherwise nothing moves.
        SMDShenWangEquip nSMDShenWangEquip = GetZhanJiaByGuid(nSeasonId, Define.k_ZhanJiaEquiped, lGuid);
        if (nSMDShenWangEquip == null)
        {
            return;
        }

        FB_ShenWangZhanJiaEquip vData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(nSMDShenWangEquip.TabId);
        if (vData == null)
        {
            return;
        }

        if (IsShenWangZhanJiaBagFull(1))
        {
            return;
        }

        UpdateShenWangEquipData(nSeasonId, Define.k_ZhanJiaEquiped, nSMDShenWangEquip);

        // 往期战纪装备清空后取消激活
        if (nSeasonId != m_CurrSeasonId)
        {
            SMDSeasonData nTmpData = GetSMDSeasonDataBySeasonId(nSeasonId, Define.k_ZhanJiaEquiped);
            if (nTmpData != null)
            {
                if (nTmpData.EquipList.Count <= 0)
                {
                    nTmpData.IsActivation = false;
                }
            }
        }
    }

    /// <summary>
    /// 获取等级数据
    /// </summary>
    /// <param name="nType">1制造  2实践</param>
    /// <param name="nComponent">哪个孔</param>
    /// <returns></returns>
    public SMDLevelData GetLevelData(int nType, int nComponent)
    {
        // Always uses the current season. nType 1 reads make levels and any other value reads
        // practice levels. Null when no equipped item of this season sits in the slot or when no
        // level entry matches it.
        SMDSeasonData nSMDSeasonData = GetSMDSeasonDataByComponent(m_CurrSeasonId, Define.k_ZhanJiaEquiped, nComponent);
        if (nSMDSeasonData == null)
        {
            return null;
        }

        List<SMDLevelData> nTempData;
        if (nType == 1)
        {
            nTempData = nSMDSeasonData.MakeLevelData;
        }
        else
        {
            nTempData = nSMDSeasonData.PracticeLevelData;
        }

        SMDLevelData nTempLevelData = null;
        for (int i = 0; i < nTempData.Count; ++i)
        {
            if (nTempData[i].EquipPosition == nComponent)
            {
                nTempLevelData = nTempData[i];
                break;
            }
        }

        return nTempLevelData;
    }

    /// <summary>
    /// 战纪制造或者实践
    /// </summary>
    /// <param name="nType">1制造 2实践</param>
    /// <param name="leftIntegral">剩余点数</param>
    /// <param name="levelData">等级数据</param>
    public void ZhanJiaMakeOrPractice(int nType, int leftIntegral, SMDLevelData levelData)
    {
        // When the current season has no equipped item in levelData's slot, nothing is saved and
        // neither balance changes.
        SMDSeasonData nSMDSeasonData = GetSMDSeasonDataByComponent(m_CurrSeasonId, Define.k_ZhanJiaEquiped, levelData.EquipPosition);
        if (nSMDSeasonData == null)
        {
            return;
        }

        List<SMDLevelData> nTempData;

        if (nType == 1)
        {
            nTempData = nSMDSeasonData.MakeLevelData;
            m_CurrIntegral = leftIntegral; //制造点
        }
        else
        {
            nTempData = nSMDSeasonData.PracticeLevelData;
            m_PracticeIntegral = leftIntegral; //实践点
        }

        bool isEquip = false;
        // Replaces the entry for that slot, or appends one if none exists, so this method keeps at
        // most one level entry per EquipPosition.
        for (int i = 0; i < nTempData.Count; ++i)
        {
            if (nTempData[i].EquipPosition == levelData.EquipPosition)
            {
                nTempData[i] = levelData;
                isEquip = true;
                break;
            }
        }

        if (!isEquip)
        {
            nTempData.Add(levelData);
        }
    }

    /// <summary>
    /// 分解战纪
    /// </summary>
    /// <param name="decomposeList">分解List</param>
    public void DeleteZhanJiaItem(List<long> decomposeList, long lCurrIntegral, long lPracticeIntegral)
    {
        // Every guid is looked up in the bag season that holds the first one. The list must
        // therefore be non-empty, and guids from other seasons are not removed here.
        SMDSeasonData nSMDSeasonData = GetSMDSeasonDataByGuid(Define.k_ZhanJiaBag, decomposeList[0]);  //旧版本战机神典为CS只有背包
        if (nSMDSeasonData == null)
        {
            return;
        }

        // Walks backwards so that removing an entry does not shift entries not yet visited.
        // Entries without a table row are kept.
        for (int i = nSMDSeasonData.EquipList.Count - 1; i > 0; i--)
        {
            SMDShenWangEquip TmpData = nSMDSeasonData.EquipList[i];
            if (TmpData == null)
            {
                continue;
            }

            FB_ShenWangZhanJiaEquip vTmpData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(TmpData.TabId);
            if (vTmpData == null)
            {
                continue;
            }

            if (!decomposeList.Contains(TmpData.Guid))
            {
                continue;
            }

            nSMDSeasonData.EquipList.Remove(TmpData);
        }

        // Second pass: any listed guid still found in the bag entry with a table row is removed
        // through DelShenWangEquipData.
        for (int i = 0; i < decomposeList.Count; ++i)
        {
            SMDShenWangEquip TmpData = GetZhanJiaByGuid(nSMDSeasonData.SeasonId, Define.k_ZhanJiaBag, decomposeList[i]);
            if (TmpData != null)
            {
                FB_ShenWangZhanJiaEquip vTmpData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(TmpData.TabId);
                if (vTmpData == null)
                {
                    continue;
                }

                DelShenWangEquipData(nSMDSeasonData.SeasonId, Define.k_ZhanJiaBag, decomposeList[i]);
            }
        }

        // The balances are set from the caller's values whether or not anything was removed. The
        // only exception is when the first guid was not found, which returns early.
        m_CurrIntegral = lCurrIntegral;
        m_PracticeIntegral = lPracticeIntegral;
    }

    /// <summary>
    /// 删除战纪
    /// </summary>
    /// <param name="nSeasonId">nSeasonId</param>
    /// <param name="nType">战纪类型</param>
    /// <param name="nGuid">nGuid</param>
    public bool DelShenWangEquipData(int nSeasonId, int nType, long nGuid)
    {
        // Removes the first entry with that Guid from the first matching season entry that holds
        // it. Returns false when nothing matched.
        List<SMDSeasonData> ShenWangZhanJiaList = GetSeasonDataList(nType);
        for (int i = 0; i < ShenWangZhanJiaList.Count; ++i)
        {
            if (ShenWangZhanJiaList[i].SeasonId == nSeasonId)
            {
                for (int z = 0; z < ShenWangZhanJiaList[i].EquipList.Count; ++z)
                {
                    if (ShenWangZhanJiaList[i].EquipList[z].Guid == nGuid)
                    {
                        return ShenWangZhanJiaList[i].EquipList.Remove(ShenWangZhanJiaList[i].EquipList[z]);
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 获取战力
    /// </summary>
    public int GetEquipCombat(SMDShenWangEquip vItem)
    {
        // The season comes from wherever the guid is stored, bag first. An item held on neither
        // side scores 0.
        SMDSeasonData nSMDSeasonData = GetSMDSeasonDataByGuid(vItem.Guid);
        if (nSMDSeasonData == null)
        {
            return 0;
        }

        FB_ShenWangZhanJiaBase TempZhanJiaBaseData = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(nSMDSeasonData.SeasonId);
        if (TempZhanJiaBaseData == null)
        {
            return 0;
        }

        // AttrRatio is in ten-thousandths: 12000 gives 1.2.
        float BaseRatio = TempZhanJiaBaseData.AttrRatio / 10000f;
        FB_ShenWangZhanJiaEquip TempZhanJiaEquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem.TabId);
        if (TempZhanJiaEquipData == null)
        {
            return 0;
        }

        float lTotal = 0;
        for (int i = 0; i < TempZhanJiaEquipData.AttrIdListLength; ++i)
        {
            int nTempAttrId = TempZhanJiaEquipData.GetAttrIdList(i);
            // Negative attribute ids add nothing to the total.
            if (nTempAttrId < 0)
            {
                continue;
            }

            // A missing FB_AttrPowerBase row leaves the weight at 1.
            float curValue = 1;
            if (FB_AttrPowerBaseProvider.Instance.GetDataById(nTempAttrId) != null)
            {
                curValue = FB_AttrPowerBaseProvider.Instance.GetDataById(nTempAttrId).Ratio;
            }

            // Worked example: two attributes of 100 and 50 with weights 0.5 and 2, at season ratio
            // 1.2, give 100*1.2*0.5 + 50*1.2*2 = 60 + 120 = 180.
            lTotal += TempZhanJiaEquipData.GetAttrValueList(i) * BaseRatio * curValue;
        }
        // Convert.ToInt32 rounds to the nearest integer, with ties going to even, rather than
        // truncating.
        return Convert.ToInt32(lTotal);
    }

    /// <summary>
    /// 获取战纪的等级（制造or实践）
    /// </summary>
    /// <param name="seasonId">战纪章节</param>
    /// <param name="type">制造or实践</param>
    /// <param name="nComponent">部位</param>
    public int GetLevelByComponent(int seasonId, int type, int nComponent)
    {
        int nLevel = 0;
        // Looks only at the equipped side. Returns 0 when the season has no equipped item in that
        // slot.
        SMDSeasonData nSMDSeasonData = GetSMDSeasonDataByComponent(seasonId, Define.k_ZhanJiaEquiped, nComponent);
        if (nSMDSeasonData == null)
        {
            return nLevel;
        }

        List<SMDLevelData> nTempData;
        if (type == 1)
        {
            nTempData = nSMDSeasonData.MakeLevelData;
        }
        else
        {
            nTempData = nSMDSeasonData.PracticeLevelData;
        }

        // A null or empty level list gives 0.
        if (nTempData == null || nTempData.Count == 0)
        {
            return nLevel;
        }

        for (int i = 0; i < nTempData.Count; ++i)
        {
            if (nTempData[i].EquipPosition == nComponent)
            {
                // MakeLevel is read from whichever list type selected, the practice list included.
                nLevel = nTempData[i].MakeLevel;
                break;
            }
        }
        return nLevel;
    }

    /// <summary>
    /// 根据部位返回战纪等级
    /// </summary>
    /// <param name="LevelDataLst"></param>
    /// <param name="nComponent"></param>
    /// <returns></returns>
    public int GetLevelByComponent(List<SMDLevelData> LevelDataLst, int nComponent)
    {
        // Same lookup on a list the caller supplies. A null or empty list, or no matching
        // EquipPosition, gives 0.
        int nLevel = 0;
        if (LevelDataLst == null || LevelDataLst.Count <= 0)
        {
            return nLevel;
        }

        for (int i = 0; i < LevelDataLst.Count; ++i)
        {
            if (LevelDataLst[i].EquipPosition == nComponent)
            {
                return LevelDataLst[i].MakeLevel;
            }
        }

        return nLevel;
    }

    /// <summary>
    /// 获取实践条数量
    /// </summary>
    /// <returns></returns>
    public int GetPracticeItemCount()
    {
        // Returns the Num of the current season's 100 stack in the bag. If several exist the last
        // one wins; if none exists the result is 0.
        int nCount = 0;
        SMDSeasonData nSMDSeasonData = GetSMDSeasonDataBySeasonId(m_CurrSeasonId, Define.k_ZhanJiaBag);
        if (nSMDSeasonData != null && nSMDSeasonData.EquipList.Count > 0)
        {
            for (int j = 0; j < nSMDSeasonData.EquipList.Count; ++j)
            {
                SMDShenWangEquip tmpEquip = nSMDSeasonData.EquipList[j];
                if (tmpEquip != null && tmpEquip.Component == 100)
                {
                    nCount = tmpEquip.Num;
                }
            }
        }
        return nCount;
    }

    /// <summary>
    /// 获取已激活战纪章节数
    /// </summary>
    /// <returns></returns>
    public int GetIsActivationCount()
    {
        int nCount = 0;
        // Counts over m_ZhanJiaEquipList, so every equipped season entry loaded there is included,
        // the current season too.
        for (int i = 0; i < m_ZhanJiaEquipList.Count; ++i)
        {
            if (m_ZhanJiaEquipList[i].IsActivation)
            {
                nCount++;
            }
        }
        return nCount;
    }

    /// <summary>
    /// 战纪章节激活状态改变
    /// </summary>
    /// <param name="nSeasonId">战纪章节id</param>
    /// <param name="nType">激活or取消激活</param>
    public void OnActivation(int nSeasonId, int nType)
    {
        // Only seasons older than CurrSeasonId can change. With CurrSeasonId 5, season 5 or 6
        // returns at once.
        if (CurrSeasonId <= nSeasonId)
        {
            return;
        }

        SMDSeasonData nTempData = GetSMDSeasonDataBySeasonId(nSeasonId, Define.k_ZhanJiaEquiped);
        if (nTempData == null || nTempData.EquipList.Count <= 0)
        {
            return;
        }

        // Activation is capped at two active entries, so a third is refused. Deactivation, which
        // is any nType other than 1, is allowed once the earlier checks pass.
        if ((nType == 1) && (GetIsActivationCount() >= 2))
        {
            return;
        }

        nTempData.IsActivation = nType == 1 ? true : false;
    }

    /// <summary>
    /// 是否显示红点
    /// </summary>
    /// <returns></returns>
    public bool IsShowDecomposeRedPoint()
    {
        List<SMDShenWangEquip> nTempList = GetSMDShenWangEquip(CurrSeasonId, Define.k_ZhanJiaBag);
        if (nTempList == null)
        {
            return false;
        }

        int nTempCount = 0;
        for (int i = 0; i < nTempList.Count; ++i)
        {
            // Slot 1 items and 100 stacks are not counted. Ten or more other items in the current
            // season's bag light the point.
            if (nTempList[i].Component != 100 && nTempList[i].Component != 1)
            {
                nTempCount++;
            }
        }

        return nTempCount >= 10 ? true : false;
    }

    public bool IsShowBagRedPoint()
    {
        List<SMDShenWangEquip> nTempList = GetSMDShenWangEquip(CurrSeasonId, Define.k_ZhanJiaBag);
        if (nTempList == null) return false;

        // Checks slots 1 to 7. Lit when a slot has nothing equipped this season but the bag holds
        // an item with that component.
        for (int part = 1; part <= 7; part++)
        {
            if (GetEquipedZhanJiaByComponent(CurrSeasonId, part) == null)
            {
                for (int i = 0; i < nTempList.Count; i++)
                {
                    if (nTempList[i].Component == part)
                        return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// tabId 1 checks only make level-ups and tabId 2 only practice. Any other tabId returns false.
    /// </summary>
    public bool IsShowTrainRedPointByType(int tabId)
    {
        //己方制造or实践按钮显示红点
        List<SMDShenWangEquip> nTempList = GetSMDShenWangEquip(CurrSeasonId, Define.k_ZhanJiaEquiped);
        if (nTempList == null) return false;
        for (int i = 0; i < nTempList.Count; ++i)
        {
            // The make level-up row id is Component*1000 + current make level + 1, so slot 3 at
            // level 4 looks up 3005.
            int tempMakeID = nTempList[i].Component * 1000 + GetLevelByComponent(CurrSeasonId, 1, nTempList[i].Component) + 1;
            if (tabId == 1)
            {
                FB_ShenWangZhanJiaMakeLevelUp nMakeData = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(tempMakeID);
                if (nMakeData != null && nMakeData.CostMakeExp <= CurrIntegral)
                {
                    return true;
                }
            }

            if (tabId == 2)
            {
                // Practice ids add the season: season 2, slot 3, practice level 4 gives 200000 +
                // 3000 + 5 = 203005.
                int tempPracticeID = CurrSeasonId * 100000 + nTempList[i].Component * 1000 + GetLevelByComponent(CurrSeasonId, 2, nTempList[i].Component) + 1;
                FB_ShenWangZhanJiaPracticeLevelUp nPracticeData = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(tempPracticeID);
                if (nPracticeData != null)
                {
                    // CostType 1 pays in practice points. CostType 2 compares the 100-stack count
                    // from GetPracticeItemCount against the row's Exp. Other cost types never
                    // light the point.
                    if (nPracticeData.CostType == 1)
                    {
                        if (nPracticeData.CostPractice <= PracticeIntegral)
                        {
                            return true;
                        }
                    }
                    else if (nPracticeData.CostType == 2)
                    {
                        if (GetPracticeItemCount() >= nPracticeData.Exp)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same affordability test for one item rather than for every equipped one. A null item or any
    /// tabId other than 1 or 2 gives false.
    /// </summary>
    public bool IsShowTrainItemRedPoint(int tabId, SMDShenWangEquip vItem)
    {
        if (vItem == null)
        {
            return false;
        }

        if (tabId == 1)
        {
            int tempMakeID = vItem.Component * 1000 + GetLevelByComponent(CurrSeasonId, 1, vItem.Component) + 1;
            FB_ShenWangZhanJiaMakeLevelUp nMakeData = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(tempMakeID);
            if (nMakeData != null && nMakeData.CostMakeExp <= CurrIntegral)
            {
                return true;
            }
        }
        else if (tabId == 2)
        {
            int tempPracticeID = CurrSeasonId * 100000 + vItem.Component * 1000 + GetLevelByComponent(CurrSeasonId, 2, vItem.Component) + 1;
            FB_ShenWangZhanJiaPracticeLevelUp nPracticeData = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(tempPracticeID);
            if (nPracticeData != null)
            {
                if (nPracticeData.CostType == 1)
                {
                    if (nPracticeData.CostPractice <= PracticeIntegral)
                    {
                        return true;
                    }
                }
                else if (nPracticeData.CostType == 2)
                {
                    if (GetPracticeItemCount() >= nPracticeData.Exp)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 己方制造or实践按钮是否显示红点提示
    /// </summary>
    public bool IsShowTrainRedPoint()
    {
        //己方制造or实践按钮显示红点
        List<SMDShenWangEquip> nTempList = GetSMDShenWangEquip(CurrSeasonId, Define.k_ZhanJiaEquiped);
        if (nTempList == null) return false;
        // Lit when any equipped item of the current season can afford its next make level or its
        // next practice level, both tested in one pass.
        for (int i = 0; i < nTempList.Count; ++i)
        {
            int tempMakeID = nTempList[i].Component * 1000 + GetLevelByComponent(CurrSeasonId, 1, nTempList[i].Component) + 1;
            FB_ShenWangZhanJiaMakeLevelUp nMakeData = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(tempMakeID);
            if (nMakeData != null && nMakeData.CostMakeExp <= CurrIntegral)
            {
                return true;
            }
            int tempPracticeID = CurrSeasonId * 100000 + nTempList[i].Component * 1000 + GetLevelByComponent(CurrSeasonId, 2, nTempList[i].Component) + 1;
            FB_ShenWangZhanJiaPracticeLevelUp nPracticeData = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(tempPracticeID);
            if (nPracticeData != null)
            {
                if (nPracticeData.CostType == 1)
                {
                    if (nPracticeData.CostPractice <= PracticeIntegral)
                    {
                        return true;
                    }
                }
                else if (nPracticeData.CostType == 2)
                {
                    if (GetPracticeItemCount() >= nPracticeData.Exp)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 往期按钮红点
    /// </summary>
    public bool IsShowAllHistoryTabRedPoint()
    {
        // Table rows are read in list order, and the scan stops at the first Id not below
        // CurrSeasonId. Only rows before that point are treated as past seasons.
        List<FB_ShenWangZhanJiaBase> vPriceData = FB_ShenWangZhanJiaBaseProvider.Instance.ListData;
        for (int i = 0; i < vPriceData.Count; i++)
        {
            FB_ShenWangZhanJiaBase vData = vPriceData[i];
            if (vData.Id >= CurrSeasonId)
                break;

            List<SMDShenWangEquip> bagEquipList = GetSMDShenWangEquip(vData.Id, Define.k_ZhanJiaBag);
            if (bagEquipList == null)
                continue;

            for (int part = 1; part <= 7; part++)
            {

                // Same empty-slot test as IsShowHistoryTabRedPoint, applied to each past season;
                // the first hit returns true.
                if (GetEquipedZhanJiaByComponent(vData.Id, part) == null)
                {
                    for (int j = 0; j < bagEquipList.Count; j++)
                    {
                        if (bagEquipList[j].Component == part)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 界面上方往期标签红点
    /// </summary>
    public bool IsShowHistoryTabRedPoint(int seasonId)
    {
        // The current season never lights its tab. Any other season lights it when a slot from 1
        // to 7 is empty there and its bag holds a matching item.
        if (seasonId == CurrSeasonId)
            return false;

        List<SMDShenWangEquip> bagEquipList = GetSMDShenWangEquip(seasonId, Define.k_ZhanJiaBag);
        if (bagEquipList == null)
            return false;

        for (int part = 1; part <= 7; part++)
        {
            if (GetEquipedZhanJiaByComponent(seasonId, part) == null)
            {
                for (int i = 0; i < bagEquipList.Count; i++)
                {
                    if (bagEquipList[i].Component == part)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 战纪Item排序
    /// </summary>
    /// <param name="vItem1">vItem1</param>
    /// <param name="vItem2">vItem2</param>
    /// <returns></returns>
    public int SortBagItem(SMDShenWangEquip vItem1, SMDShenWangEquip vItem2)
    {
        // Comparison for sorting: a negative result puts vItem1 first. An item with no table row
        // or no bag season entry is pushed after the other.
        FB_ShenWangZhanJiaEquip vData1 = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem1.TabId);
        if (vData1 == null)
        {
            return 1;
        }

        FB_ShenWangZhanJiaEquip vData2 = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem2.TabId);
        if (vData2 == null)
        {
            return -1;
        }

        SMDSeasonData SeasonData1 = GetSMDSeasonDataByGuid(Define.k_ZhanJiaBag, vItem1.Guid);
        if (SeasonData1 == null)
        {
            return 1;
        }

        SMDSeasonData SeasonData2 = GetSMDSeasonDataByGuid(Define.k_ZhanJiaBag, vItem2.Guid);
        if (SeasonData2 == null)
        {
            return -1;
        }

        // Both lookups use the current season's equipped slots, whatever season the item came
        // from.
        SMDShenWangEquip BagVEquip1 = GetEquipedZhanJiaByComponent(m_CurrSeasonId, vData1.Component);
        SMDShenWangEquip BagVEquip2 = GetEquipedZhanJiaByComponent(m_CurrSeasonId, vData2.Component);

        // First group: current-season items whose slot is still empty this season. Such an item
        // always sorts before one outside the group.
        if (BagVEquip1 == null && SeasonData1.SeasonId == m_CurrSeasonId)
        {
            if (BagVEquip2 == null && SeasonData2.SeasonId == m_CurrSeasonId)
            {
                if (vData1.Component != vData2.Component)
                {
                    // Within the group, slot -1 items and 100 stacks go after ordinary slots. A -1
                    // item against a 100 stack is not split here and falls through to quality.
                    if (vData1.Component == -1 && vData2.Component != 100)
                    {
                        return 1;
                    }
                    else if (vData1.Component == 100 && vData2.Component != -1)
                    {
                        return 1;
                    }
                    else if (vData2.Component == -1 && vData1.Component != 100)
                    {
                        return -1;
                    }
                    else if (vData2.Component == 100 && vData1.Component != -1)
                    {
                        return -1;
                    }
                }

                // Then higher Quality comes first, lower Component first and higher Stage first; 0
                // if all are equal.
                if (vData1.Quality != vData2.Quality)
                {
                    if (vData1.Quality > vData2.Quality)
                    {
                        return -1;
                    }
                    return 1;
                }

                if (vData1.Component != vData2.Component)
                {
                    if (vData1.Component > vData2.Component)
                    {
                        return 1;
                    }
                    return -1;
                }

                if (vData1.Stage != vData2.Stage)
                {
                    if (vData1.Stage > vData2.Stage)
                    {
                        return -1;
                    }
                    return 1;
                }

                return 0;
            }
            else
            {
                return -1; //vItem1优先级较高在前
            }
        }

        // vItem2 is in the first group and vItem1 is not, so vItem2 goes first.
        if (BagVEquip2 == null && SeasonData2.SeasonId == m_CurrSeasonId)
        {
            return 1;
        }

        // Outside the group, newer seasons come first. Within a season the 100 stack leads and -1
        // items trail, then the same quality, component and stage order applies.
        if (SeasonData1.SeasonId != SeasonData2.SeasonId)
        {
            if (SeasonData1.SeasonId > SeasonData2.SeasonId)
            {
                return -1;
            }

            return 1;
        }

        if (vData1.Component != vData2.Component)
        {
            if (vData1.Component == 100)
            {
                return -1;
            }
            else if (vData1.Component == -1)
            {
                return 1;
            }
            else if (vData2.Component == 100)
            {
                return 1;
            }
            else if (vData2.Component == -1)
            {
                return -1;
            }
        }

        if (vData1.Quality != vData2.Quality)
        {
            if (vData1.Quality > vData2.Quality)
            {
                return -1;
            }
            return 1;
        }

        if (vData1.Component != vData2.Component)
        {
            if (vData1.Component < vData2.Component)
            {
                return -1;
            }
            return 1;
        }

        if (vData1.Stage != vData2.Stage)
        {
            if (vData1.Stage > vData2.Stage)
            {
                return -1;
            }
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// 删除实践条物品
    /// </summary>
    /// <param name="nCount">nCount数量</param>
    public void DelPracticeItem(int nCount)
    {
        // Takes nCount from the first 100 stack in the current season's bag that holds at least
        // that many. If none does, nothing changes and no error is given. With Num 5, nCount 3
        // leaves 2 and nCount 6 leaves 5.
        SMDSeasonData nSMDSeasonData = GetSMDSeasonDataBySeasonId(m_CurrSeasonId, Define.k_ZhanJiaBag);
        if (nSMDSeasonData != null && nSMDSeasonData.EquipList.Count > 0)
        {
            for (int j = 0; j < nSMDSeasonData.EquipList.Count; ++j)
            {
                if (nSMDSeasonData.EquipList[j].Component == 100)
                {
                    if (nCount <= nSMDSeasonData.EquipList[j].Num)
                    {
                        nSMDSeasonData.EquipList[j].Num -= nCount;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 同步整页制造点
    /// </summary>
    public void SynchronizeIntegral(long curIntegral, long practiceIntegral)
    {
        // Overwrites both balances and leaves all level data untouched.
        m_CurrIntegral = curIntegral;
        m_PracticeIntegral = practiceIntegral;
    }

    /// <summary>
    /// 血钻训练-当前章节
    /// </summary>
    public int CurCSChapterId
    {
        get
        {
            return m_CurCSChapterId;
        }
        set
        {
            // Saved locally first, then m_CanNext is recomputed against the mission progress value
            // with the same test as SetCanNext.
            PlayerPreferenceData.ShenWangZhanJiaCurId = value; //历史值存储本地
            m_CurCSChapterId = value;
            // For example, with progress 7, a chapter of 7 or more sets m_CanNext and a chapter of
            // 6 clears it.
            if (m_CurCSChapterId >= GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ShenWangZhanJiaCsMission))
            {
                m_CanNext = true;
            }
            else
            {
                m_CanNext = false;
            }
        }
    }

    /// <summary>
    /// 血钻训练-跳关按钮是否显示
    /// </summary>
    public bool ShowNextBtn
    {
        get
        {
            return m_ShowNextBtn;
        }
        set
        {
            // Saved on every set, so the constructor's reload sees the latest value.
            PlayerPreferenceData.ShowShenWangZhanJiaCSNextBtn = value;//修改skip标志存储本地
            m_ShowNextBtn = value;
        }
    }

    /// <summary>
    /// 血钻训练-获取章节可点状态
    /// </summary>
    public bool GetChapterLockState(int nId)
    {
        // A chapter with no table row is never open. Otherwise it is open up to GetMaxChapterId,
        // inclusive.
        FB_ShenWangZhanJiaCsBase vData = FB_ShenWangZhanJiaCsBaseProvider.Instance.GetDataById(nId);
        if (vData == null)
        {
            return false;
        }

        int curChapterId = GetMaxChapterId();
        if (nId <= curChapterId)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 血钻训练-主角刷新进度后，获取当前最高章节id
    /// </summary>
    public int GetMaxChapterId()
    {
        int nCurMaxId = 0;
        // Progress with no table row falls back to 101001, and progress equal to 109360 is
        // returned as it is; both numbers are fixed in the code.
        int nCurMission = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ShenWangZhanJiaCsMission);
        if (FB_ShenWangZhanJiaCsBaseProvider.Instance.GetDataById(nCurMission) == null)
        {
            return 101001;
        }

        if (nCurMission == 109360)
        {
            return 109360;
        }

        // Otherwise returns the first row, in list order, with an ID above the progress: rows 10,
        // 20, 30 with progress 20 give 30. If no row is greater the result is 0.
        List<FB_ShenWangZhanJiaCsBase> TmpData = FB_ShenWangZhanJiaCsBaseProvider.Instance.ListData;
        for (int i = 0; i < TmpData.Count; ++i)
        {
            if (TmpData[i].ID > nCurMission)
            {
                return TmpData[i].ID;
            }
        }

        return nCurMaxId;
    }

    /// <summary>
    /// 血钻训练-界面打开时当前的章节挑战可选择的最优章节,在刷新进度后，攻击防御值发生变化后，重新跳转时选中
    /// </summary>
    public int GetSelectChapterId(int nId)
    {
        // An input of 101001 returns itself without reading attributes.
        if (nId == 101001)
        {
            return 101001;
        }

        int nAttack = GameManager.gameManager.PlayerDataPool.AttrData.m_ShenWangZhanJiaAttack;
        int nDefence = GameManager.gameManager.PlayerDataPool.AttrData.m_ShenWangZhanJiaDefence;

        List<FB_ShenWangZhanJiaCsBase> TmpData = FB_ShenWangZhanJiaCsBaseProvider.Instance.ListData;
        // Scans from the end for the last row, in list order, whose ID is at most nId and whose
        // attack and defence thresholds the player meets. With no such row the result is 101001.
        for (int i = TmpData.Count - 1; i >= 0; --i)
        {
            if (TmpData[i].ID <= nId && TmpData[i].ZhanJiaAttack <= nAttack && TmpData[i].ZhanJiaDefence <= nDefence)
            {
                return TmpData[i].ID;
            }
        }

        return 101001;
    }

    /// <summary>
    /// 发送主角查看战纪排行榜进度
    /// </summary>
    public void SendLookRankMessage()
    {
        CG_LookZhanJiaRankAsk nSendMsg = new CG_LookZhanJiaRankAsk();
        NetworkSystem.Instance.SendMessage(nSendMsg);
    }

    /// <summary>
    /// 刷新进度结果返回时计算当前跳关标签跳转显示标志
    /// </summary>
    public void SetCanNext()
    {
        if (m_CurCSChapterId >= GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ShenWangZhanJiaCsMission))
        {
            m_CanNext = true;
        }
        else
        {
            m_CanNext = false;
        }
    }

    #region 绘马任务相关

    /// <summary>
    /// 绘画任务相关数据
    /// </summary>
    /// <param name="nPaintingId"></param>
    /// <returns></returns>
    public SMDPaintingRewData GetSMDPaintingRewData(int nPaintingId)
    {
        // A task with no stored record yields a fresh zeroed record that is not added to the list,
        // so writing to it changes nothing that is stored.
        for (int i = 0; i < m_ZhanJiaPaintingData.PaintingRewDataList.Count; i++)
        {
            if (nPaintingId == m_ZhanJiaPaintingData.PaintingRewDataList[i].TabId)
            {
                return m_ZhanJiaPaintingData.PaintingRewDataList[i];
            }
        }

        SMDPaintingRewData nTmpData = new SMDPaintingRewData();
        nTmpData.TabId = nPaintingId;
        nTmpData.num = 0;
        nTmpData.RewStatus = 0;          // 未完成

        return nTmpData;
    }

    /// <summary>
    /// 设置绘马经验
    /// </summary>
    /// <param name="exp"></param>
    public void SetPaintingExp(int exp)
    {
        // These setters write straight into the object given to Init or SysZhanJiaPaintingData.
        m_ZhanJiaPaintingData.PaintingExp = exp;
    }

    /// <summary>
    /// 设置绘马等级
    /// </summary>
    /// <param name="level"></param>
    public void SetPaintingLevel(int level)
    {
        m_ZhanJiaPaintingData.PaintingLevel = level;
    }

    /// <summary>
    /// 设置单项绘马任务数据
    /// </summary>
    /// <param name="data"></param>
    public void SetPaintRewData(SMDPaintingRewData data)
    {
        // Replaces every record with that TabId. A TabId not yet stored is ignored, unlike in
        // SysPaintingMission.
        for (int i = 0; i < m_ZhanJiaPaintingData.PaintingRewDataList.Count; i++)
        {
            if (data.TabId == m_ZhanJiaPaintingData.PaintingRewDataList[i].TabId)
                m_ZhanJiaPaintingData.PaintingRewDataList[i] = data;
        }
    }

    public void SysPaintingMission(List<SMDPaintingRewData> vList)
    {
        // Insert or replace by TabId: matching records are replaced and unmatched incoming records
        // are appended.
        for (int i = 0; i < vList.Count; i++)
        {
            bool isEquip = false;
            for (int j = 0; j < m_ZhanJiaPaintingData.PaintingRewDataList.Count; j++)
            {
                if (m_ZhanJiaPaintingData.PaintingRewDataList[j].TabId == vList[i].TabId)
                {
                    isEquip = true;
                    m_ZhanJiaPaintingData.PaintingRewDataList[j] = vList[i];
                }
            }

            if (!isEquip)
            {
                m_ZhanJiaPaintingData.PaintingRewDataList.Add(vList[i]);
            }
        }
    }

    /// <summary>
    /// 系统绘马奖励等级列表
    /// </summary>
    public void SysRewardLevelList(List<int> rewardLevelList, List<int> payRewardLevelList)
    {
        // Both lists are replaced in full, so any level missing from the new lists counts as
        // unclaimed.
        m_ZhanJiaPaintingData.RewardLevelList.Clear();
        m_ZhanJiaPaintingData.RewardLevelList.AddRange(rewardLevelList);
        m_ZhanJiaPaintingData.PayRewardLevelList.Clear();
        m_ZhanJiaPaintingData.PayRewardLevelList.AddRange(payRewardLevelList);
    }

    /// <summary>
    /// 系统绘马付费Id
    /// </summary>
    public void SysPaintingPayId(int RMBid)
    {
        m_ZhanJiaPaintingData.PaintingPayId = RMBid;
    }

    /// <summary>
    /// 系统绘马数据
    /// </summary>
    /// <param name="vData"></param>
    public void SysZhanJiaPaintingData(SMDZhanJiaPainting vData)
    {
        m_ZhanJiaPaintingData = vData;
    }

    /// <summary>
    /// 检测绘马奖励红点
    /// </summary>
    /// <returns></returns>
    public bool CheckZhanJiaPaintingRewardRedPoint()
    {
        bool isHaveRedPoint = false;

        // Seasons below 2 never show the reward point.
        if (m_CurrSeasonId < 2)
        {
            return isHaveRedPoint;
        }

        // Odd seasons use level ids starting at 1 and even seasons starting at 1001: season 4 at
        // painting level 3 checks 1001, 1002 and 1003.
        int LevelHead = m_CurrSeasonId % 2 == 1 ? 0 : 1000;
        int curLevel = m_ZhanJiaPaintingData.PaintingLevel;
        for (int i = LevelHead + 1; i <= LevelHead + curLevel; i++)
        {
            if (!m_ZhanJiaPaintingData.RewardLevelList.Contains(i))
            {
                isHaveRedPoint = true;
                break;
            }

            // The paid track is checked only when PaintingPayId is above 0.
            if ((m_ZhanJiaPaintingData.PaintingPayId > 0) && (!m_ZhanJiaPaintingData.PayRewardLevelList.Contains(i)))
            {
                isHaveRedPoint = true;
                break;
            }
        }

        return isHaveRedPoint;
    }

    /// <summary>
    /// 检测绘马任务红点
    /// </summary>
    /// <param name="missType">3：每日 4：每周 5：主线 -1：所有</param>
    /// <returns></returns>
    public bool CheckZhanJiaPaintingMissionRedPoint(int missType = -1)
    {
        bool isHaveRedPoint = false;

        // 根据任务类型获取的任务列表
        List<FB_ShenWangZhanJiaPaintingMiss> vCfgList = new List<FB_ShenWangZhanJiaPaintingMiss>();
        List<FB_ShenWangZhanJiaPaintingMiss> vPriceData = FB_ShenWangZhanJiaPaintingMissProvider.Instance.ListData;
        for (int i = 0; i < vPriceData.Count; ++i)
        {
            FB_ShenWangZhanJiaPaintingMiss vData = vPriceData[i];
            // missType -1 takes every row; any other value takes only rows with that MissTimeType.
            if (vData.MissTimeType == missType || missType == -1)
            {
                vCfgList.Add(vData);
            }
        }

        for (int i = 0; i < vCfgList.Count; i++)
        {
            SMDPaintingRewData vMissData = GetSMDPaintingRewData(vCfgList[i].ID);

            // Lit by the first task that is finished, meaning num is at least MissNum, but whose
            // RewStatus is not 1. A task with no stored record counts as num 0.
            bool isReceive = (vMissData.RewStatus == 1);
            bool isFinish = (vMissData.num >= vCfgList[i].MissNum);

            if (!isReceive && isFinish)
            {
                isHaveRedPoint = true;
                break;
            }
        }

        return isHaveRedPoint;
    }

    #endregion

}
