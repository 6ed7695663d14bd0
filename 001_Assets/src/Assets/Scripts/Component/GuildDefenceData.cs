/*
 * Keeps the client's view of a guild defence event: open flag, stage, kill count, experience
 * gained, the two next timers, flag positions and flag HP. Init rebuilds everything from a
 * GC_GuildDefenceState message, and the Set methods apply single updates. OnEnd resets to the
 * closed state, so IsEnd becomes true.
 */
using System.Collections.Generic;
using Shark;

public class GuildDefenceData 
{
    public GuildDefenceData()
    {
        CleanUp();
    }

    private bool m_bIsOpen;
    public bool IsOpen
    {
        get { return m_bIsOpen; }
    }

    private int m_nState;
    public int State
    {
        get { return m_nState; }
    }

    private int m_nKillCount;
    public int KillCount
    {
        get { return m_nKillCount; }
    }

    private long m_lAddExp;
    public long AddExp
    {
        get { return m_lAddExp; }
    }

    private long m_lAddHuaShenExp;
    public long AddHuaShenExp
    {
        get { return m_lAddHuaShenExp; }
    }

    private long m_lNextTime;
    public long NextTime
    {
        get { return m_lNextTime; }
    }

    private long m_lSpecialNextTime;
    public long SpecialNextTime
    {
        get { return m_lSpecialNextTime; }
    }


    private List<float> m_FlagPosX = new List<float>();
    public List<float> FlagPosX
    {
        get { return m_FlagPosX; }
    }


    private List<float> m_FlagPosZ = new List<float>();
    public List<float> FlagPosZ
    {
        get { return m_FlagPosZ; }
    }

    private List<int> m_FlagHp = new List<int>();
    public List<int> FlagHp
    {
        get { return m_FlagHp; }
    }

    private bool m_IsCheckBegin = false;
    public bool IsCheckBegin
    {
        get { return m_IsCheckBegin; }
    }

    public bool IsEnd
    {
        get { return !m_bIsOpen; }
    }

    /// <summary>
    /// -1 marks values not yet received. When the message leaves a field unspecified, Init puts 0
    /// in most of them but keeps -1 for the two timers.
    /// </summary>
    private void CleanUp()
    {
        m_bIsOpen = false;
        m_nState = -1;
        m_nKillCount = -1;
        m_lAddExp = -1;
        m_lAddHuaShenExp = -1;
        m_lNextTime = -1;
        m_lSpecialNextTime = -1;
        m_FlagPosX.Clear();
        m_FlagPosZ.Clear();
        m_FlagHp.Clear();
    }

    public void Init(GC_GuildDefenceState vMsg)
    {
        CleanUp();
        m_bIsOpen = true;
        m_nState = vMsg.StateSpecified ? vMsg.State : 0;
        m_nKillCount = vMsg.KillCountSpecified ? vMsg.KillCount : 0;
        m_lAddExp = vMsg.AddExpSpecified ? vMsg.AddExp : 0;
        // AddHuaShenExp is filled from the message's YuanShenExp field.
        m_lAddHuaShenExp = vMsg.YuanShenExpSpecified ? vMsg.YuanShenExp : 0;
        m_lNextTime = vMsg.NextTimeSpecified ? vMsg.NextTime : -1;
        m_lSpecialNextTime = vMsg.SpecialNextTimeSpecified ? vMsg.SpecialNextTime : -1;
        m_FlagPosX.AddRange(vMsg.FlagPosX);
        m_FlagPosZ.AddRange(vMsg.FlagPosZ);
        // With no HP in the message, three flags at 100 are assumed; FlagPosX and FlagPosZ are
        // copied as sent, so their counts need not match FlagHp.
        if (vMsg.FlagHp.Count > 0)
        {
            m_FlagHp.AddRange(vMsg.FlagHp);
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                m_FlagHp.Add(100);
            }
        }
        

        m_IsCheckBegin = vMsg.IsCheckBeginSpecified ? vMsg.IsCheckBegin : false;
        // A stage above 0 forces IsCheckBegin off. SetState and SetCheckBegin keep the same rule,
        // so IsCheckBegin can be true only while State is 0 or less.
        if(m_nState > 0)
        {
            m_IsCheckBegin = false;
        }
    }

    public void SetState(int nState)
    {
        m_nState = nState;
        if (nState > 0)
        {
            m_IsCheckBegin = false;
        }
    }

    public void SetKillCount(int nKill)
    {
        m_nKillCount = nKill;
    }

    public void SetAddExp(long lExp)
    {
        m_lAddExp = lExp;
    }

    public void SetAddHuaShenExp(long lExp)
    {
        m_lAddHuaShenExp = lExp;
    }

    public void SetNextTime(long lTime)
    {
        m_lNextTime = lTime;
    }

    public void SetSpecialNextTime(long lTime)
    {
        m_lSpecialNextTime = lTime;
    }

    /// <summary>
    /// Replaces the list exactly as given; unlike Init, an empty list leaves no HP entries.
    /// </summary>
    public void SetFlagHp(List<int> lstHp)
    {
        m_FlagHp.Clear();
        m_FlagHp.AddRange(lstHp);
    }

    public void SetCheckBegin(bool bIsCheck)
    {
        m_IsCheckBegin = bIsCheck;
        if (m_nState > 0)
        {
            m_IsCheckBegin = false;
        }
    }
    public void OnEnd()
    {
        CleanUp();
    }
}
