/*
 * Holds the counters for the guild refine force activity: high, mid and low numbers, personal
 * score and next time, each changed by its own setter. IsOpen and IsEnd are not stored but read
 * from the activity schedule each time, so CleanUp does not affect them.
 */
using Shark;

public class GuildRefineForceData 
{
    public GuildRefineForceData()
    {
        CleanUp();
    }

    public bool IsOpen
    {
        // The activity schedule is checked again on every read.
        get { return ActivityUtils.IsActivityTime((int)EActivityType.RefineForce); }
    }

    public bool IsEnd
    {
        get { return !ActivityUtils.IsActivityTime((int)EActivityType.RefineForce); }
    }

    private int m_nHighNum;
    public int HighNum
    {
        get { return m_nHighNum; }
    }
    public void SetHighNum(int nHighNum)
    {
        m_nHighNum = nHighNum;
    }

    private int m_nMidNum;
    public int MidNum
    {
        get { return m_nMidNum; }
    }
    public void SetMidNum(int nMidNum)
    {
        m_nMidNum = nMidNum;
    }

    private int m_nLowNum;
    public int LowNum
    {
        get { return m_nLowNum; }
    }
    public void SetLowNum(int nLowNum)
    {
        m_nLowNum = nLowNum;
    }

    private int m_nPersonScore;
    public int PersonScore
    {
        get { return m_nPersonScore; }
    }

    private long m_lNextTime;
    public long NextTime
    {
        get { return m_lNextTime; }
    }
    public void SetNextTime(long lTime)
    {
        m_lNextTime = lTime;
    }
    public void SetPersonScore(int nPersonScore)
    {
        m_nPersonScore = nPersonScore;
    }
    /// <summary>
    /// Both Init and OnEnd call this, so each one sets every counter and the next time back to 0.
    /// </summary>
    private void CleanUp()
    {
        m_nHighNum = 0;
        m_nMidNum = 0;
        m_nLowNum = 0;
        m_nPersonScore = 0;
        m_lNextTime = 0;
    }

    public void Init(GC_GuildGasRefiningState vMsg)
    {
        CleanUp();
    }

    public void OnEnd()
    {
        CleanUp();
    }
}
