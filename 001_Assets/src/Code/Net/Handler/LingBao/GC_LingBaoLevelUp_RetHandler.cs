/*
 * Replaces the LingBao unit from a level-up reply in player data. It then fires the success event
 * with the unit's id and the LingBao red-point event, and rechecks LingBao red points.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

class GC_LingBaoLevelUp_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_LingBaoLevelUp_Ret mc = msg as Shark.GC_LingBaoLevelUp_Ret;
        if (mc == null)
            return;
        GameManager.gameManager.PlayerDataPool.LingBaoData.UpdateLingBaoUnit(mc.LevelUpUnit);
        CEventManager.Instance.FireEvent<int>(EEventType.Event_LingBaoLevelUpSuccess,mc.LevelUpUnit.Id);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLingBaoRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckLingBaoRedPoint();
    }
}
