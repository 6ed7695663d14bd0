/*
 * Holds the client's copy of cross-server guild battle state. It covers the bracket (guild id to
 * name map, rounds, stage), live scene data (points, player counts, flags, camp HP, timer),
 * champion and leader details, and the end result. InitGuildBattleInfo fills the bracket,
 * InitGuildBattleSceneInfo fills the scene data after a full CleanUp, and the Set methods apply
 * later updates. Both entry checks compare a stored mission value, packed as a date number times
 * ten plus a stage digit, against today and the current State.
 */
using System.Collections.Generic;
using System;
using Shark;
using Games.Item;
using Module.Log;
using DataCenter;

public class GuildBattleData
{
    private Dictionary<long, string> m_GuildBattleGuidDic = new Dictionary<long, string>();
    private List<SMDGuildBattleRound> m_RoundList = new List<SMDGuildBattleRound>();
    private EGuildBattleState m_State = EGuildBattleState.eState_None;
    private GC_GuildBattleEnd m_EndInfo;
    public GC_GuildBattleEnd EndInfo
    {
        get { return m_EndInfo; }
    }

    private bool m_InGuildBattle = false;
    public bool InGuildBattle
    {
        get { return m_InGuildBattle; }
    }

    /// <summary>
    /// -1 marks a guild id or player count that has not been received yet.
    /// </summary>
    private long m_RedGuildGuid = -1;
    public long RedGuildGuid
    {
        get { return m_RedGuildGuid; }
    }

    private long m_BlueGuildGuid = -1;
    public long BlueGuildGuid
    {
        get { return m_BlueGuildGuid; }
    }

    private int m_RedPlayerCount = -1;
    public int RedPlayerCount
    {
        get { return m_RedPlayerCount; }
    }

    private int m_BluePlayerCount = -1;
    public int BluePlayerCount
    {
        get { return m_BluePlayerCount; }
    }

    private int m_RedPoint = 0;
    public int RedPoint
    {
        get { return m_RedPoint; }
    }

    private int m_BluePoint = 0;
    public int BluePoint
    {
        get { return m_BluePoint; }
    }

    private int m_MaxPoint = 0;
    public int MaxPoint
    {
        get { return m_MaxPoint; }
    }

    private List<int> m_FlagCamp = new List<int>();
    public List<int> FlagCamp
    {
        get { return m_FlagCamp; }
    }

    private int m_RedHp = 0;
    public int RedHp
    {
        get { return m_RedHp; }
    }

    private int m_BlueHp = 0;
    public int BlueHp
    {
        get { return m_BlueHp; }
    }
    /// <summary>
    /// CleanUp resets Champion field by field, but gives LeaderInfo and ChampionInfo new instances.
    /// </summary>
    private SMDGuildBattleChampion m_Champion = new SMDGuildBattleChampion();
    public SMDGuildBattleChampion Champion
    {
        get { return m_Champion; }
    }
    private SMDKingAvatarData m_LeaderInfo = new SMDKingAvatarData();
    public SMDKingAvatarData LeaderInfo
    {
        get { return m_LeaderInfo; }
    }
    private SMDGuildData m_ChampionInfo = new SMDGuildData();
    public SMDGuildData ChampionInfo
    {
        get { return m_ChampionInfo; }
    }

    public Dictionary<long, string> GuildBattleGuidDic { get { return m_GuildBattleGuidDic; } }

    public List<SMDGuildBattleRound> RoundList { get { return m_RoundList; } }

    public EGuildBattleState State { get { return m_State; } }

    private long m_EndTime = -1;
    public long EndTime { get { return m_EndTime; } }

    private bool m_IsGuildBattleBegin = false;
    public bool IsGuildBattleBegin { get { return m_IsGuildBattleBegin; } }
    
    public GuildBattleData()
    {
        CleanUp();
    }

    /// <summary>
    /// Resets every field, including the bracket data from InitGuildBattleInfo. The Champion object
    /// is changed in place, so anyone holding that reference, such as an object passed to
    /// SetChampion, sees the reset.
    /// </summary>
    public void CleanUp()
    {
        m_InGuildBattle = false;
        m_RedGuildGuid = -1;
        m_BlueGuildGuid = -1;
        m_RedPlayerCount = -1;
        m_BluePlayerCount = -1;
        m_RedPoint = 0;
        m_BluePoint = 0;
        m_MaxPoint = 0;
        m_FlagCamp.Clear();
        m_GuildBattleGuidDic.Clear();
        m_RoundList.Clear();
        m_State = EGuildBattleState.eState_None;
        m_RedHp = 0;
        m_BlueHp = 0;
        m_Champion.GuildGuid = -1;
        m_Champion.WinCount = 0;
        m_Champion.LeaderAvatarData = new SMDKingAvatarData();
        m_LeaderInfo = new SMDKingAvatarData();
        m_IsGuildBattleBegin = false;
        m_ChampionInfo = new SMDGuildData();
        m_EndTime = -1;
        m_EndInfo = null;
    }

    public void InitGuildBattleSceneInfo(int nRedPoint, int nBluePoint, int nMaxPoint, long lRedGuild, long lBlueGuild, int nRedPlayerCount, int nBluePlayerCount, List<int> flag, int nRedHp, int nBlueHp, bool isBegin, long lEndTime)
    {
        // CleanUp also clears the guid map, the rounds, State and the champion data, so calling
        // this after InitGuildBattleInfo throws that data away; flag must not be null, because
        // AddRange throws on null.
        CleanUp();
        m_InGuildBattle = true;
        m_RedGuildGuid = lRedGuild;
        m_BlueGuildGuid = lBlueGuild;
        m_RedPlayerCount = nRedPlayerCount;
        m_BluePlayerCount = nBluePlayerCount;
        m_RedPoint = nRedPoint;
        m_BluePoint = nBluePoint;
        m_MaxPoint = nMaxPoint;
        m_FlagCamp.AddRange(flag);
        m_RedHp = nRedHp;
        m_BlueHp = nBlueHp;
        m_IsGuildBattleBegin = isBegin;
        m_EndTime = lEndTime;
        m_EndInfo = null;
    }

    public void InitGuildBattleInfo(List<long> lstGuid, List<string> lstName, List<SMDGuildBattleRound> lstRound, int nState)
    {
        m_GuildBattleGuidDic.Clear();

        m_State = (EGuildBattleState)nState;
        //暂时如此处理：当前轮查看战报为4、5、6轮，服务器发来的GuildGuid顺序为4、5、7、6
        if (m_State == EGuildBattleState.Lottery_2)
        {
            // Swaps each entry whose index is 3 mod 4 with the entry after it, in place in the
            // caller's lists. With eight guids a..h only indexes 3 and 4 swap, giving
            // a,b,c,e,d,f,g,h; index 7 is last and stays put. Each swap needs lstName to have an
            // entry at i + 1.
            for (int i = 0; i < lstGuid.Count; i++)
            {
                if (i % 4 == 3 && i < lstGuid.Count - 1)
                {
                    long lGuid = lstGuid[i];
                    lstGuid[i] = lstGuid[i + 1];
                    lstGuid[i + 1] = lGuid;

                    string strName = lstName[i];
                    lstName[i] = lstName[i + 1];
                    lstName[i + 1] = strName;
                }
            }
        }

        for (int i = 0; i < lstGuid.Count; i++)
        {
            string strName = "";
            // A guid with no matching name gets an empty string; a duplicate guid makes
            // Dictionary.Add throw.
            if (i < lstName.Count)
            {
                strName = lstName[i];
            }
            m_GuildBattleGuidDic.Add(lstGuid[i], strName);
        }

        m_RoundList.Clear();
        m_RoundList.AddRange(lstRound);
    }

    public void SetPoint(int nRedPoint, int nBluePoint)
    {
        // Only positive values overwrite, so SetPoint(0, 5) keeps the red score and sets blue to
        // 5.
        if (nRedPoint > 0)
        {
            m_RedPoint = nRedPoint;
        }
        if (nBluePoint > 0)
        {
            m_BluePoint = nBluePoint;
        }
    }

    public void SetPlayerCount(int nRedCount, int nBlueCount)
    {
        // Same rule as SetPoint: a count of 0 or less keeps the previous value.
        if (nRedCount > 0)
        {
            m_RedPlayerCount = nRedCount;
        }
        if (nBlueCount > 0)
        {
            m_BluePlayerCount = nBlueCount;
        }
    }

    public void SetRedHp(int nHp)
    {
        m_RedHp = nHp;
    }

    public void SetBlueHp(int nHp)
    {
        m_BlueHp = nHp;
    }

    public void SetGuildBattleTime(long lTime, bool isBegin)
    {
        m_IsGuildBattleBegin = isBegin;
        m_EndTime = lTime;
    }

    public void SetChampion(SMDGuildBattleChampion nChampion)
    {
        m_Champion = nChampion;
    }

    public void SetLeaderInfo(SMDKingAvatarData nLeaderInfo)
    {
        m_LeaderInfo = nLeaderInfo;
    }
    public void SetChampionInfo(SMDGuildData nChampionInfo)
    {
        m_ChampionInfo = nChampionInfo;
    }

    public void GetFlagCount(out int nRed, out int nBlue)
    {
        nRed = 0;
        nBlue = 0;
        // Camp values other than 1 and 2 count toward neither total, so nRed + nBlue can be less
        // than FlagCamp.Count.
        for (int i = 0; i < m_FlagCamp.Count; i++)
        {
            int nCamp = m_FlagCamp[i];
            if (nCamp == 1) //红方大营
            {
                nRed++;
            }
            else if (nCamp == 2) //蓝方大营
            {
                nBlue++;
            }
        }
    }

    public void SetGuildBattleEnd(GC_GuildBattleEnd vEnd)
    {
        m_EndInfo = vEnd;
    }

    /// <summary>
    /// 是否已进入跨服会战
    /// </summary>
    /// <returns></returns>
    public bool IsEnteredGuildBattle()
    {
        // The stored value packs a date and a stage: nTime / 10 must equal the year*10000 +
        // month*100 + day number built below from the local clock, and nTime % 10 must equal
        // State, so a State of 10 or more can never match.
        int nTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_GuildBattleEnterTime);
        int nToday = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
        if (nTime / 10 == nToday && nTime % 10 == (int)State)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否可以进入跨服会战
    /// </summary>
    /// <returns></returns>
    public bool CanEnterGuildBattleScene(long lGuid)
    {
        // The checks run in this order: the guild must be in the bracket, it must not be in a
        // round with Win above 0, State must be one of the two preliminary stages, and the player
        // must not already have an entry recorded for today at this stage.
        if (!GuildBattleGuidDic.ContainsKey(lGuid))
        {
            return false;
        }

        for (int i = 0; i < RoundList.Count; i++)
        {
            SMDGuildBattleRound vInfo = RoundList[i];
            if (vInfo.RedGuild == lGuid || vInfo.BlueGuild == lGuid)
            {
                if (vInfo.Win > 0)
                {
                    return false;
                }
            }
        }
        //预赛未开启或已结束
        if (State != EGuildBattleState.Preliminary && State != EGuildBattleState.Preliminary_2)
        {
            return false;
        }

        // Same packed value as in IsEnteredGuildBattle; a match means an entry for today at this
        // stage is already recorded, so entry is refused.
        int nTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_GuildBattleEnterTime);
        int nToday = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
        if (nTime / 10 == nToday && nTime % 10 == (int)State)
        {
            return false;
        }
        return true;
    }
}
