/*
 * Copies the new LingGang step level and step experience from the reply into player data. It then
 * fires the step level-up event and reruns the full red-point check, so listeners see both new
 * values.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 灵纲阶品升级Handler
/// </summary>
public class GC_LingGangStepLevelUp_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_LingGangStepLevelUp_Ret mc = msg as Shark.GC_LingGangStepLevelUp_Ret;
        if (mc == null)
            return;

        LingGangData data = GameManager.gameManager.PlayerDataPool.LingGangData;
        data.LingGangStepLevel = mc.LingGangStepLevel;
        data.LingGangStepExp = mc.LingGangStepExp;

        //抛出事件
        CEventManager.Instance.FireEvent(EEventType.Event_LingGangStepLevelUp);

        //通知更新红点状态
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
    }
}
