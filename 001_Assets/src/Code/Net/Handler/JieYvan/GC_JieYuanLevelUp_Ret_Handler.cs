/*
 * Applies a JieYuan level-up reply to player data, then hands the whole reply to success listeners
 * and rechecks red points.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

class GC_JieYuanLevelUp_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_JieYuanLevelUp_Ret mc = msg as Shark.GC_JieYuanLevelUp_Ret;
        if (mc == null)
            return;

        // Data is updated first so success listeners read the new level.
        GameManager.gameManager.PlayerDataPool.JieYuanData.RefreshLevelUp(mc);
        CEventManager.Instance.FireEvent<GC_JieYuanLevelUp_Ret>(EEventType.Event_JieYuanLevelUpSuccess,mc);
        GameManager.gameManager.UpAndRedPointManager.CheckJieYuanRedPoint();
    }
}
