/*
 * Calls RefreshNewState on JieYuan data when this reply arrives; only the message type matters,
 * and none of its fields are read.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

class GC_RefreshJieYuanNewStat_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_RefreshJieYuanNewStat_Ret mc = msg as Shark.GC_RefreshJieYuanNewStat_Ret;
        if (mc == null)
            return;
        GameManager.gameManager.PlayerDataPool.JieYuanData.RefreshNewState();
    }
}
