/*
 * Holds the kill scores, stage, score and experience counters for a brawl mode, all zeroed by the
 * private CleanUp the constructor calls.
 */
using Shark;

public class BrawlCSData
{
    public int PlayerKillScore;
    public int MonsterKillScore;
    public int CurStage;
    public int TotalStage;
    public int CurScore;
    public int TotalScore;
    public long Exp;

    public BrawlCSData()
    {
        CleanUp();
    }

    private void CleanUp()
    {
        PlayerKillScore = 0;
        MonsterKillScore = 0;
        CurStage = 0;
        TotalStage = 0;
        CurScore = 0;
        TotalScore = 0;
        Exp = 0L;
    }
}
