/*
 * Copies the new LingGang level and experience from a level-up reply into player data. It then
 * fires the level-up event and reruns the full red-point check, so both values are set before any
 * listener runs.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 灵纲升级Handler
/// </summary>
public class GC_LingGangLevelUp_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_LingGangLevelUp_Ret mc = msg as Shark.GC_LingGangLevelUp_Ret;
        if (mc == null)
            return;

        LingGangData data = GameManager.gameManager.PlayerDataPool.LingGangData;
        data.LingGangLevel = mc.LingGangLevel;
        data.LingGangExp = mc.LingGangExp;

        //抛出事件
        CEventManager.Instance.FireEvent(EEventType.Event_LingGangLevelUp);

        //通知更新红点状态
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}
