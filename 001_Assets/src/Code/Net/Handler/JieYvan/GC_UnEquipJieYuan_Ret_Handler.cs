/*
 * Applies a JieYuan unequip reply. It clears the guid from equipped data, fires the refresh event
 * carrying that guid, rechecks red points, then closes UI 409 and all tip UIs.
 */
using Games.GlobeDefine;
using Shark;
using System;
using UnityEngine;

class GC_UnEquipJieYuan_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_UnEquipJieYuan_Ret mc = msg as Shark.GC_UnEquipJieYuan_Ret;
        if (mc == null)
            return;

        GameManager.gameManager.PlayerDataPool.JieYuanData.RefreshUnEquip(mc.Guid);
        CEventManager.Instance.FireEvent<long>(EEventType.Event_JieYuanRefreshEquipAndBag, mc.Guid);
        GameManager.gameManager.UpAndRedPointManager.CheckJieYuanRedPoint();
        
        UIManager.CloseUI(409);
        UIManager.CloseAllTipUI();
    }

}
