/*
 * Opens UI 399 only when a sent-flower reply has Result 0, passing the reply on to Init; any other
 * result is dropped without feedback.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class GC_SendFlower_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_SendFlower_Ret mc = msg as Shark.GC_SendFlower_Ret;
        if (mc == null)
            return;

        if (mc.Result == 0)
        {
            UIManager.ShowUI(399, Init,new System.Object[] { mc});
        }
    }

    /// <summary>
    /// Runs after the show attempt and fires the open event only if UI 399 is found. The event
    /// carries the other player's name, the count, the flower id and the other player's id.
    /// </summary>
    private static void Init(bool bSuc, System.Object[] vparam)
    {
        Shark.GC_SendFlower_Ret mc = vparam[0] as Shark.GC_SendFlower_Ret;

        if (UIManager.GetUIByUIInfo(399) == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent<string,int,int,long>(EEventType.Event_FlowerRetOpen, mc.OtherName, mc.FlowerCount,mc.FlowerId,mc.OtherId);
    }
}
