/*
 * Applies a JieYuan decompose reply. It removes the listed units from player data and fires the
 * refresh event with guid 0 and then the success event. It then rechecks red points and closes UIs
 * 409, 471 and 411.
 */
using Games.GlobeDefine;
using Shark;
using System.Collections.Generic;
using UnityEngine;

class GC_DecomposeJieYuan_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_DecomposeJieYuan_Ret mc = msg as Shark.GC_DecomposeJieYuan_Ret;
        if (mc == null)
            return;

        GameManager.gameManager.PlayerDataPool.JieYuanData.DeleteJieYuanUnit(mc.List);
        CEventManager.Instance.FireEvent<long>(EEventType.Event_JieYuanRefreshEquipAndBag, 0);
        CEventManager.Instance.FireEvent(EEventType.Event_JieYuanDecomposeSuccess);
        GameManager.gameManager.UpAndRedPointManager.CheckJieYuanRedPoint();
        
        UIManager.CloseUI(409);
        UIManager.CloseUI(471);
        UIManager.CloseUI(411);
    }
}
