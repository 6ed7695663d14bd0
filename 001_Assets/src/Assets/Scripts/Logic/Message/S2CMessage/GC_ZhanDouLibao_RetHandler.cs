/*
 * Overwrites the ZhanDou gift reward state list with rewardStatus, then fires the gift panel
 * update and the FuLi red point check.
 */
using Shark;
using UnityEngine;
using Spine;


public class GC_ZhanDouLibao_RetHandler
{

    public static void Execute(object msg)
    {
        GC_ZhanDouLibao_Ret data = msg as GC_ZhanDouLibao_Ret;
        if (data == null) return;
        GameManager.gameManager.PlayerDataPool.ZhanDouLiBaoStateList = data.rewardStatus;
        CEventManager.Instance.FireEvent(EEventType.Event_ZhanDouLiBaoUpdate);
        CEventManager.Instance.FireEvent(EEventType.EventCheckFuLiRedPoint);
    }

}
