/*
 * Removes one JieYuan unit by guid when the server reports a deletion, then rechecks JieYuan red
 * points; no event is fired.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

class GC_DeleteJieYuanItem_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_DeleteJieYuanItem mc = msg as Shark.GC_DeleteJieYuanItem;
        if (mc == null)
            return;
        GameManager.gameManager.PlayerDataPool.JieYuanData.DeleteJieYuanUnit(mc.ItemGuid);
        GameManager.gameManager.UpAndRedPointManager.CheckJieYuanRedPoint();
    }
}
