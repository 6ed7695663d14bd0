/*
 * Holds data for three screens. LadderData keeps a ladder opponent's profile plus per-round
 * results in arrival order. ZhongShenDianData keeps a server-sent list, the entry matching the
 * main player's GUID and an entry count, and limits how often the list is requested again.
 * OfflineCompetionData keeps an offline arena opponent's profile.
 */
using System;
using System.Collections.Generic;
using Shark;

/// <summary>
/// 天梯附加数据
/// </summary>
public class LadderData
{
    /// <summary>
    /// 战斗结果数据
    /// </summary>
    public string TargetServerName { get; set; }
    public string TargetName { get; set; }
    public int TargetProfession { get; set; }
    public long TargetHp { get; set; }
    public int TargetLvl { get; set; }
    public long TargetCombatPower { get; set; }
    public string TargetPlatformName { get; set; }
    public int TargetHeadPeiShiId { get; set; }
    public int TargetSex { get; set; }


    /// <summary>
    /// 回合结果数据们
    /// </summary>
    private List<int> m_RoundResultList;
    public List<int> RoundResultList { get { return m_RoundResultList; } }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="strTargetServerName"></param>
    /// <param name="strTargetName"></param>
    /// <param name="nTargetProfession"></param>
    public LadderData(string strTargetServerName, string strTargetName, int nTargetProfession, long lTargetHp, string strTargetPlatformName, int nTargetLvl, long lTargetCombatPower, int nTargetHeadPeiShiId, int nTargetSex)
    {
        TargetServerName = strTargetServerName;
        TargetName = strTargetName;
        TargetProfession = nTargetProfession;
        TargetHp = lTargetHp;
        TargetPlatformName = strTargetPlatformName;
        TargetLvl = nTargetLvl;
        TargetCombatPower = lTargetCombatPower;
        // The round list is created only here, so RoundResultList is never null and grows only
        // through AddLadderRoundResult.
        m_RoundResultList = new List<int>();
        TargetHeadPeiShiId = nTargetHeadPeiShiId;
        TargetSex = nTargetSex;
    }

    /// <summary>
    /// 装填回合战斗结果
    /// </summary>
    /// <param name="nRet"></param>
    public void AddLadderRoundResult(int nRet)
    {
        // Results are appended in call order with no limit or validation.
        m_RoundResultList.Add(nRet);
    }
}


public class ZhongShenDianData
{
    /// <summary>
    /// Stays -1 until Init runs, which lets CanRequestData allow the first request.
    /// </summary>
    private long m_dRequestTime;
    private List<ZhongShenDianPlayerData> m_lstData;
    public List<ZhongShenDianPlayerData> DataList { get { return m_lstData; } }
    private ZhongShenDianPlayerData m_vMyData;
    public ZhongShenDianPlayerData MyData { get { return m_vMyData; } }
    private int m_nEnterCount;
    public int EnterCount { get { return m_nEnterCount; } }

    public ZhongShenDianData()
    {
        m_dRequestTime = -1;
        m_lstData = new List<ZhongShenDianPlayerData>();
        m_vMyData = null;
        m_nEnterCount = 0;
    }

    /// <summary>
    /// Stamps the request time, copies the list, and picks the main player's entry by GUID. MyData
    /// stays null when the player is not listed.
    /// </summary>
    public void Init(List<ZhongShenDianPlayerData> vList, int nCount)
    {
        m_dRequestTime = ServerTimeHelper.CurServerTime;

        m_lstData.Clear();
        m_lstData.AddRange(vList);

        this.m_nEnterCount = nCount;

        m_vMyData = null;
        long HeroGuid = Singleton<ObjManager>.Instance.MainPlayer.GUID;
        for (int i = 0; i < m_lstData.Count; i++)
        {
            if (m_lstData[i].CharGuid == HeroGuid)
            {
                m_vMyData = m_lstData[i];
                break;
            }
        }
    }

    /// <summary>
    /// A request is allowed when none was made yet, when the current day-of-month is later, when
    /// the ResetTime hour has been crossed since the last request, or when RequestInterval has
    /// passed. Both times are treated as milliseconds and converted to DateTime ticks (1 ms =
    /// 10,000 ticks).
    /// </summary>
    public bool CanRequestData()
    {
        if(m_dRequestTime < 0)
        {
            return true;
        }
        System.DateTime lastTime = new System.DateTime(m_dRequestTime * TimeSpan.TicksPerMillisecond);
        System.DateTime currentTime = new System.DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if(lastTime.Day < currentTime.Day || (lastTime.Hour < (int)EZhongShenDianDef.ResetTime && currentTime.Hour >= (int)EZhongShenDianDef.ResetTime))
        {
            return true;
        }
        // The interval is compared in the same units as CurServerTime.
        return ServerTimeHelper.CurServerTime - m_dRequestTime >= (int)EZhongShenDianDef.RequestInterval;
    }

    /// <summary>
    /// An out-of-range index returns null instead of throwing.
    /// </summary>
    public ZhongShenDianPlayerData GetZhongShenDianDataByIndex(int nIndex)
    {
        if(nIndex >= 0 && nIndex < m_lstData.Count)
        {
            return m_lstData[nIndex];
        }
        return null;
    }
}




/// <summary>
/// 离线竞技场附加数据
/// </summary>
public class OfflineCompetionData
{
    public string TargetName { get; set; }
    public int TargetProfession { get; set; }
    public long TargetHp { get; set; }
    public int TargetLvl { get; set; }
    public long TargetCombatPower { get; set; }
    public int TargetHeadPeiShiId { get; set; }
    public int TargetSex { get; set; }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="strTargetName"></param>
    /// <param name="nTargetProfession"></param>
    public OfflineCompetionData(string strTargetName, int nTargetProfession, long lTargetHp, int nTargetLvl, long lTargetCombatPower,int nTargetHeadPeiShiId,int nTargetSex)
    {
        this.TargetName = strTargetName;
        this.TargetProfession = nTargetProfession;
        this.TargetHp = lTargetHp;
        this.TargetLvl = nTargetLvl;
        this.TargetCombatPower = lTargetCombatPower;
        this.TargetHeadPeiShiId = nTargetHeadPeiShiId;
        this.TargetSex = nTargetSex;
    }
}
