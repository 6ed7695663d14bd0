/*
 * Plays a flower effect on server request. It skips running scenes 55 and 101 and flower ids
 * missing from the common item table, and otherwise fires the effect event with the id.
 */
using UnityEngine;
using Games.LogicObj;
using Shark;
using Games.GlobeDefine;

public class GC_FlowerEffect_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_FlowerEffect_Ret mc = msg as Shark.GC_FlowerEffect_Ret;
        if (mc == null)
            return;

        int runningScene = GameManager.gameManager.RunningScene;
        if (runningScene == 55 || runningScene == 101)
            return;

        if (FB_CommonItemProvider.Instance.GetDataById(mc.FlowerId)==null)
            return;

        CEventManager.Instance.FireEvent<int>(EEventType.Event_PlayFlowerEffect,mc.FlowerId);
    }
}
