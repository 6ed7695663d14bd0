/*
 * Holds the latest treasure-hunt snapshot, received as an SMDTreasureHuntData, together with two
 * UI selection indices. It answers list, lookup and red-point queries against the snapshot's
 * mission, shop and treasure entries. AddData replaces the stored snapshot by reference, and
 * CleanUp drops it. Every query copes with a missing snapshot or list by returning an empty list,
 * a new blank status object, 0 or false. Red points come from entries whose Status equals 1.
 */
using DataTable;
using Shark;
using System.Collections.Generic;
using UnityEngine;


public class TreasureActivityData
{
    private int m_CurSelectId1; //当前选中类型（限时挖宝，全民挖宝，寻宝达人）
    public int CurSelectId1
    {
        get { return m_CurSelectId1; }
        set { m_CurSelectId1 = value; }
    }

    private int m_CurSelectId2; //当前选中按钮（活动，商店，任务）-->最右侧
    public int CurSelectId2
    {
        get { return m_CurSelectId2; }
        set { m_CurSelectId2 = value; }
    }

    private SMDTreasureHuntData m_TreasureHuntData;
    public SMDTreasureHuntData TreasureHuntData { get { return m_TreasureHuntData; } }

    public TreasureActivityData()
    {
        CleanUp();
    }

    public void CleanUp()
    {
        // A value of -1 in both selections means nothing is selected.
        m_CurSelectId1 = -1;
        m_CurSelectId2 = -1;
        m_TreasureHuntData = null;
    }

    public void AddData(SMDTreasureHuntData vData)
    {
        // A null snapshot is ignored, so the previous one stays in place.
        if(vData == null)
            return;

        m_TreasureHuntData = vData;
    }

    public List<SMDBonusStatus> GetMissionList()
    {
        List<SMDBonusStatus> listResult = new List<SMDBonusStatus>();
        if (m_TreasureHuntData == null || m_TreasureHuntData.MissionBonus == null)
            return listResult;

        // Returns a new list, so callers can add or remove entries without touching the snapshot.
        // The entries themselves are shared.
        listResult.AddRange(m_TreasureHuntData.MissionBonus);
        return listResult;
    }

    public SMDBonusStatus GetMissionUnit(int vId)
    {
        // Never returns null: when nothing matches, the caller gets a new default SMDBonusStatus.
        SMDBonusStatus retUnit = new SMDBonusStatus();
        if (m_TreasureHuntData == null || m_TreasureHuntData.MissionBonus == null)
            return retUnit;

        // The loop does not stop at a match, so if several entries share an id, the last one is
        // returned.
        for (int i = 0; i < m_TreasureHuntData.MissionBonus.Count; i++)
        {
            if (m_TreasureHuntData.MissionBonus[i].Id == vId)
            {
                retUnit = m_TreasureHuntData.MissionBonus[i];
                
            }
        }
        return retUnit;
    }

    public List<SMDShopStatus> GetShopList()
    {
        List<SMDShopStatus> listResult = new List<SMDShopStatus>();
        if (m_TreasureHuntData == null || m_TreasureHuntData.ShopBonus == null)
            return listResult;

        listResult.AddRange(m_TreasureHuntData.ShopBonus);
        return listResult;
    }

    public SMDShopStatus GetShopUnit(int vId)
    {
        // Same lookup as GetMissionUnit, applied to the shop entries, falling back to a new
        // default SMDShopStatus.
        SMDShopStatus retUnit = new SMDShopStatus();
        if (m_TreasureHuntData == null || m_TreasureHuntData.ShopBonus == null)
            return retUnit;

        for (int i = 0; i < m_TreasureHuntData.ShopBonus.Count; i++)
        {
            if (m_TreasureHuntData.ShopBonus[i].Id == vId)
            {
                retUnit = m_TreasureHuntData.ShopBonus[i];
                
            }
        }
        return retUnit;
    }

    public List<SMDBonusStatus> GetHuntList()
    {
        List<SMDBonusStatus> listResult = new List<SMDBonusStatus>();
        if (m_TreasureHuntData == null || m_TreasureHuntData.TreasureBonus == null)
            return listResult;

        listResult.AddRange(m_TreasureHuntData.TreasureBonus);
        return listResult;
    }

    public SMDBonusStatus GetHuntUnit(int vId)
    {
        // Same lookup over the treasure entries, again returning a new default object when no
        // entry has the id.
        SMDBonusStatus retUnit = new SMDBonusStatus();
        if (m_TreasureHuntData == null || m_TreasureHuntData.TreasureBonus == null)
            return retUnit;

        for (int i = 0; i < m_TreasureHuntData.TreasureBonus.Count; i++)
        {
            if (m_TreasureHuntData.TreasureBonus[i].Id == vId)
            {
                retUnit = m_TreasureHuntData.TreasureBonus[i];
            }
        }
        return retUnit;
    }

    /// <summary>
    /// 获取寻宝次数
    /// </summary>
    /// <returns></returns>
    public int GetTreasureTimes()
    {
        int result = 0;
        if (m_TreasureHuntData != null)
        {
            // Stays 0 until a snapshot has arrived.
            result = m_TreasureHuntData.TreasureTimes;
        }
        return result;
    }

    /// <summary>
    /// 挖宝活动总红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowTreasureActivityRedPoint()
    {
        // Short-circuit OR: the first category that reports a red point decides, and the rest are
        // not checked.
        return CanShowAllPeopleTreasureRedPoint() ||
               CanShowTimeLimitedTreasureRedPoint() ||
               CanShowTreasureHunterRedPoint();
    }

    /// <summary>
    /// 全民挖宝红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowAllPeopleTreasureRedPoint()
    {
        if (m_TreasureHuntData == null || m_TreasureHuntData.MissionBonus == null)
            return false;

        for (int i = 0; i < m_TreasureHuntData.MissionBonus.Count; i++)
        {
            // Status 1 on any mission entry lights the red point.
            if (m_TreasureHuntData.MissionBonus[i].Status == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 限时挖宝红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowTimeLimitedTreasureRedPoint()
    {
        return false;
    }

    /// <summary>
    /// 寻宝达人红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowTreasureHunterRedPoint()
    {
        if (m_TreasureHuntData == null || m_TreasureHuntData.TreasureBonus == null)
            return false;

        for (int i = 0; i < m_TreasureHuntData.TreasureBonus.Count; i++)
        {
            // Same rule as the mission red point, applied to the treasure entries.
            if (m_TreasureHuntData.TreasureBonus[i].Status == 1)
            {
                return true;
            }
        }
        return false;
    }
}
