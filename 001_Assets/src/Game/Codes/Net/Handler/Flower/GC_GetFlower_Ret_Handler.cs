/*
 * Opens UI 399 for a received flower, handing the reply to Init through the show call's parameter
 * array.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class GC_GetFlower_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_GetFlower_Ret mc = msg as Shark.GC_GetFlower_Ret;
        if (mc == null)
            return;

        UIManager.ShowUI(399, Init, new System.Object[] { mc });
    }

    /// <summary>
    /// Runs after the show attempt. If UI 399 is not found nothing is sent; otherwise the sender's
    /// name, count, flower id, anonymity flag and id go out in one event.
    /// </summary>
    private static void Init(bool bSuc,System.Object[] vparam)
    {
        Shark.GC_GetFlower_Ret mc = vparam[0] as Shark.GC_GetFlower_Ret;

        if (UIManager.GetUIByUIInfo(399) == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent<string,int, int, bool,long>(EEventType.Event_GetFlowerOpen,mc.SendplayerName, mc.FlowerCount, mc.FlowerId, mc.isAnonymous, mc.SendplayerId);
    }
}
