/*
 * Client-side state for a red/blue camp battlefield mode: the camp choice, the count on each side,
 * collection counters, camp build info and world-boss damage rankings. The internal Sync methods
 * copy server data into the properties. SyncQingXuanDataList also derives RedAwAdd and BlueAwAdd
 * from the two side counts. The IsRed methods read this state to decide whether a red-dot hint
 * shows, and GoToWorldBoss will not travel until a camp is set. Only the constructor calls
 * CleanUp, so values carry over from one sync to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Shark;

public class CSQingXuanData
{
    public int BattleCamp
    {
        get;
        private set;
    }
    public int RedNum
    {
        get;
        private set;
    }
    public int BlueNum
    {
        get;
        private set;
    }
    public float RedAwAdd
    {
        get;
        private set;
    }
    public float BlueAwAdd
    {
        get;
        private set;
    }
    public int CollectNum
    {
        get;
        private set;
    }
    public int SubmitType
    {
        get;
        private set;
    }

    public int SeniorCollectNum
    {
        get;
        private set;
    }
    public int MaxNumColllect
    {
        get;
        private set;
    }
    public int MaxNumSeniorCollect
    {
        get;
        private set;
    }
    public int CampLevel
    {
        get;
        private set;
    }
    public int BuildNum
    {
        get;
        private set;
    }
    public List<SMDBattlefieldCampRoleData> CampRoleDataList
    {
        get;
        private set;
    }
    /// <summary>
    /// SyncQingXuanBossData replaces this with the caller's list reference rather than a copy.
    /// </summary>
    public List<WorldBossDamageUnit> RankUnits = new List<WorldBossDamageUnit>();
    public int MyRank = 0;
    public long MyDamage = 0;
    public long BossCurHp = 0;
    public long BossMaxHp = 0;
    public long RedDamage = 0;
    public long BlueDamage = 0;
    public int NormalBossMaxCount = 0;
    public int RedKillNormalBossCount = 0;
    public int BuleKillNormalBossCount = 0;
    public bool Bossing = false;

    public bool DoJoinCamp
    {
        get;
        set;
    }

    public bool IsFirstGoCollect
    {
        get;
        set;
    }

    public bool DoGoCamp 
    { 
        get; 
        set; 
    }

    public CSQingXuanData()
    {
        CleanUp();
    }

    /// <summary>
    /// A BattleCamp of zero or below means no camp has been joined (CleanUp sets -1), so a tip is
    /// shown and travel is skipped; otherwise 13000 and the flag are passed on unchanged.
    /// </summary>
    public void GoToWorldBoss(bool isBoss = false)
    {
		if (BattleCamp <= 0)
		{
			MessageTipManager.ShowTips(1170051);
			return;
		}

        GameManager.gameManager.PlayerDataPool.WorldBossData.GoToWanMoDao(13000, isBoss);
    }

    /// <summary>
    /// Returns null for a missing list, a negative index or an index past the end, so callers must
    /// null-check the result.
    /// </summary>
    public SMDBattlefieldCampRoleData GetCampRoleDataByIndex(int nIndex)
    {
        if (null == CampRoleDataList || nIndex < 0)
        {
            return null;
        }

        if (nIndex < CampRoleDataList.Count)
        {
            return CampRoleDataList[nIndex];
        }

        return null;
    }

    // 红点功能
    public bool IsRedCanShowMain()
    {
        return IsRedJoinCamp() || IsRedDCollect();
    }

    public bool IsRedJoinCamp()
    {
        return BattleCamp <= 0;
    }

    /// <summary>
    /// True only while IsFirstGoCollect is still set, a camp has been joined and CollectNum is 0 or
    /// 1.
    /// </summary>
    public bool IsRedDCollect()
    {
        // 还没进入世界boss玩法前
        // 采集次数小于2
        return IsFirstGoCollect && !IsRedJoinCamp() && CollectNum < 2;
    }

    /// <summary>
    /// Resets to the no-camp state. RedAwAdd and BlueAwAdd start at -1, which marks that no side
    /// counts have been synced yet. An existing role list is cleared in place.
    /// </summary>
    void CleanUp()
    {
        BattleCamp = -1;
        RedNum = 0;
        BlueNum = 0;
        RedAwAdd = -1;
        BlueAwAdd = -1;
        CollectNum = 0;
        SeniorCollectNum = 0;
        MaxNumColllect = 2;
        MaxNumSeniorCollect = 2;
        CampLevel = 0;
        BuildNum = 0;
        DoJoinCamp = false;
        IsFirstGoCollect = true;
        DoGoCamp = false;
        if (null == CampRoleDataList)
        {
            CampRoleDataList = new List<SMDBattlefieldCampRoleData>();
        }
        else
        {
            CampRoleDataList.Clear();
        }
    }

    /// <summary>
    /// A null message is ignored. Only the camp, the side counts and the collect counters come from
    /// it; SubmitType, the camp fields and the boss fields keep their values.
    /// </summary>
    internal void SyncQingXuanDataList(GC_SyncBattlefield mData)
    {
        if (null == mData)
        {
            return;
        }

        BattleCamp = mData.BattleCamp;
        RedNum = mData.RedNum;
        BlueNum = mData.BlueNum;
        CollectNum = mData.CollectNum;
        SeniorCollectNum = mData.SeniorCollectNum;
        // Must run after RedNum and BlueNum are assigned, because both bonuses are derived from
        // these counts.
        SetAwAdd(RedNum, BlueNum);
    }

    internal void SyncQingXuanCollectData(int num, int seniorNum, int submitType)
    {
        CollectNum = num;
        SeniorCollectNum = seniorNum;
        SubmitType = submitType;
    }

    internal void SyncQingXuanBossData(List<WorldBossDamageUnit> rankUnits, int myRank, long myDamage, long bossCurHp, long bossMaxHp, long redDamage, long blueDamage, int normalBossMaxCount, int redKillNormalBossCount, int buleKillNormalBossCount)
    {
        RankUnits = rankUnits;
        MyRank = myRank;
        MyDamage = myDamage;
        BossCurHp = bossCurHp;
        BossMaxHp = bossMaxHp;
        RedDamage = redDamage;
        BlueDamage = blueDamage;
        NormalBossMaxCount = normalBossMaxCount;
        RedKillNormalBossCount = redKillNormalBossCount;
        BuleKillNormalBossCount = buleKillNormalBossCount;
    }

    internal void SyncQingXuanCamp(int camp)
    {
        BattleCamp = camp;
    }

    /// <summary>
    /// Stores the message's role list itself, so GetCampRoleDataByIndex reads straight from that
    /// list.
    /// </summary>
    internal void SyncQingXuanCamp(SMDBattlefieldCampData campData)
    {
        CampLevel = campData.CampLevel;
        BuildNum = campData.BuildNum;
        CampRoleDataList = campData.BattlefieldCampRoleDataList;
    }

    // RedAwAdd和BlueAwAdd只有当前的sync执行才会发生变化
    void SetAwAdd(int redNum, int blueNum)
    {
        // Equal counts give both sides 10. Otherwise the larger side gets 10, and the smaller side
        // gets 10 plus 5 for each head of difference, capped at 50. For example, red 3 against
        // blue 10 gives RedAwAdd 45, and red 0 against blue 12 gives 70, which is capped to 50.
        int klowlimit = 10;
        int khihilimit = 50;
        if (redNum == blueNum)
        {
            RedAwAdd = klowlimit;
            BlueAwAdd = klowlimit;
            return;
        }

        if (redNum < blueNum)
        {
            BlueAwAdd = klowlimit;
            RedAwAdd = (blueNum - redNum) * 5 + klowlimit;
            RedAwAdd = RedAwAdd <= khihilimit ? RedAwAdd : khihilimit;
            return;
        }

        if (blueNum < redNum)
        {
            RedAwAdd = klowlimit;
            BlueAwAdd = (redNum - blueNum) * 5 + klowlimit;
            BlueAwAdd = BlueAwAdd <= khihilimit ? BlueAwAdd : khihilimit;
            return;
        }
    }
}
