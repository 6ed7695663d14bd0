/*
 * Syncs a diamond's refine level through the backpack, keyed by DiamondGuid rather than by equip
 * point and slot. It then fires the success and refine red point events, reruns the diamond red
 * point check and fires the diamond red point event.
 */
using Shark;
using UnityEngine;
using Spine;

//新 镶嵌炼化同步炼化等级
public class GC_DiamondCuiLianLevelSync_RetHandler
{

    public static void Execute(object msg)
    {
        GC_DiamondCuiLianLevelSync data = msg as GC_DiamondCuiLianLevelSync;
        if (data == null) return;
        GameManager.gameManager.PlayerDataPool.BackPack.SyncDiamondCuiLianLevel(data.DiamondGuid, data.CuiLianLevel);

        CEventManager.Instance.FireEvent(EEventType.Event_DiamondCuiLianSuccess);
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondCuiLianRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckDiamondRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_DiamondRedPoint);
    }

}
