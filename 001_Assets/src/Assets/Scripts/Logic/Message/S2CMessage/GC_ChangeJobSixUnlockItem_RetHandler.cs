/*
 * Passes the unlock result to SetChangeJob6ItemInfo. After the data is stored it fires, in order,
 * the sixth-job red point event, the global red point check and an info refresh with false.
 */
using Shark;
using UnityEngine;
using Spine;

public class GC_ChangeJobSixUnlockItem_RetHandler
{
    public static void Execute(object msg)
    {
        GC_ChangeJobSixUnlockItem_Ret data = msg as GC_ChangeJobSixUnlockItem_Ret;
        if (data == null) return;

        GameManager.gameManager.PlayerDataPool.ChangeJobData.SetChangeJob6ItemInfo(data);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob6RedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob6Info,false);
    }
}
