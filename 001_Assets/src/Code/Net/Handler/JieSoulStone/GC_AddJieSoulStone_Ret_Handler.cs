/*
 * Handles the server reply for a new JieSoulStone. It records the unit by id and level, notifies
 * listeners, rechecks JieYuan red points, then shows tip 2550.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

class GC_AddJieSoulStone_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_AddJieSoulStone_Ret mc = msg as Shark.GC_AddJieSoulStone_Ret;
        if (mc == null)
            return;

        GameManager.gameManager.PlayerDataPool.JieSoulStoneData.AddJieSoulStoneUnit(mc.Id, mc.Level);
        CEventManager.Instance.FireEvent(EEventType.Event_AddJieSoulStone);
        GameManager.gameManager.UpAndRedPointManager.CheckJieYuanRedPoint();
        MessageTipManager.ShowTips(2550);
    }
}
