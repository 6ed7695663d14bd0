/*
 * Applies a JieYuan compound reply by deleting the consumed guids and adding the result item, then
 * fires the compound refresh event; red points are not rechecked here.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

class GC_JieYuanCompound_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_JieYuanCompound_Ret mc = msg as Shark.GC_JieYuanCompound_Ret;
        if (mc == null)
            return;

        GameManager.gameManager.PlayerDataPool.JieYuanData.DeleteJieYuanUnit(mc.GuidList);
        GameManager.gameManager.PlayerDataPool.JieYuanData.AddJieYuanItem(mc.Item);

        CEventManager.Instance.FireEvent(EEventType.Event_JieYuanCompoundRefresh);
    }
}
