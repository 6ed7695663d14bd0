/*
 * Unlocks the LingBao unit from the reply in player data. It then fires the unlock success event
 * with the unit's id and the LingBao red-point event, and rechecks LingBao red points.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

class GC_UnlockLingBao_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_UnlockLingBao_Ret mc = msg as Shark.GC_UnlockLingBao_Ret;
        if (mc == null)
            return;

        GameManager.gameManager.PlayerDataPool.LingBaoData.UnLockLingBaoUnit(mc.UnlockUnit);
        CEventManager.Instance.FireEvent<int>(EEventType.Event_LingBaoUnLockSuccess,mc.UnlockUnit.Id);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLingBaoRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckLingBaoRedPoint();
    }

}
