/*
 * Stores the new LingGang step experience from a decompose reply and shows how much it changed.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// 灵纲分解Handler
/// </summary>
public class GC_LingGangDecompose_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_LingGangDecompose_Ret mc = msg as Shark.GC_LingGangDecompose_Ret;
        if (mc == null)
            return;

        LingGangData data = GameManager.gameManager.PlayerDataPool.LingGangData;

        // The gain must be taken before the overwrite below. For example, a stored 120 and a reply
        // of 150 show tip 4560 with 30.
        int diffExp = mc.LingGangStepExp - data.LingGangStepExp;
        data.LingGangStepExp = mc.LingGangStepExp;

        //播放提示效果
        MessageTipManager.ShowTips(4560, diffExp);

        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();

        //抛出事件
        CEventManager.Instance.FireEvent(EEventType.Event_LingGangDecompose);
    }
}
