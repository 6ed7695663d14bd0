/*
 * Replaces the LingBao unit from a QiLing reply in player data. It then fires the QiLing success
 * event with the unit's id and the LingBao red-point event, and rechecks LingBao red points.
 */
using Games.GlobeDefine;
using UnityEngine;

class GC_LingBaoQiLing_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_LingBaoQiLing_Ret mc = msg as Shark.GC_LingBaoQiLing_Ret;
        if (mc == null)
            return;
        GameManager.gameManager.PlayerDataPool.LingBaoData.UpdateLingBaoUnit(mc.QiLingUnit);
        CEventManager.Instance.FireEvent<int>(EEventType.Event_LingBaoQiLingSuccess,mc.QiLingUnit.Id);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLingBaoRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckLingBaoRedPoint();
    }
}
