/*
 * Holds counters for the current stage: the stage number, monster and boss kills, experience
 * gained and lost, a buff value, a potion count and the remaining stage time. The constructor
 * zeroes all of them through CleanUp.
 */
using Shark;
using UnityEngine;

public class SealCSData
{
    // 当前关
    public int Stage;
    // 当前击杀数
    public int MonsterKillNum;
    // 当前BOSS击杀数
    public int BossKillNum;
    // 当前经验值
    public long Exp;
    // 增加经验安装
    public int Buff;
    // 失去经验药水
    public int ExpPotion;
    // 关卡剩余时间
    public int StageTime;
    // 失去经验值
    public long ExpLost;

    public SealCSData()
    {
        CleanUp();
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    void CleanUp()
    {
        Stage = 0;
        MonsterKillNum = 0;
        Exp = 0;
        Buff = 0;
        ExpPotion = 0;
        BossKillNum = 0;
        StageTime = 0;
        ExpLost = 0;
    }
}
