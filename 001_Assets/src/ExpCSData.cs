/*
 * Plain record of stage, kill and experience counters. CleanUp is private and runs only from the
 * constructor, leaving every field at 0 except Stage1Str, Stage2TopStr and Stage2ButtomStr, which
 * start at -1.
 */
using UnityEngine;

public class ExpCSData
{
    public int Stage;
    public int MonsterKillNum;
    public long Exp;
    public int ExpPotion;
    public int ExpTeam;
    public int StageTime;
    public long ExpLost;
    public int Stage1Str;
    public int Stage2TopStr;
    public int Stage2ButtomStr;
    public long HuaShenExp;
    public long HuaShenExpPotion;

    public ExpCSData()
    {
        CleanUp();
    }

    void CleanUp()
    {
        Stage = 0;
        MonsterKillNum = 0;
        Exp = 0;
        ExpPotion = 0;
        ExpTeam = 0;
        StageTime = 0;
        ExpLost = 0;
        Stage1Str = -1;
        Stage2TopStr = -1;
        Stage2ButtomStr = -1;
        HuaShenExp = 0;
        HuaShenExpPotion = 0;
    }
}
