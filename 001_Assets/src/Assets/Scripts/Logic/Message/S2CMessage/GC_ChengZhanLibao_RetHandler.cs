/*
 * Overwrites the ChengZhang gift reward state list with the message's rewardStatus, then fires the
 * gift panel update and the FuLi red point check.
 */
using Shark;
using UnityEngine;
using Spine;


public class GC_ChengZhanLibao_RetHandler
{

    public static void Execute(object msg)
    {
        GC_ChengZhanLibao_Ret data = msg as GC_ChengZhanLibao_Ret;
        if (data == null) return;
        GameManager.gameManager.PlayerDataPool.ChengZhangLiBaoStateList = data.rewardStatus;
        //更新成长理包界面
        CEventManager.Instance.FireEvent(EEventType.Event_ChengZhangLiBaoUpdate);
        CEventManager.Instance.FireEvent(EEventType.EventCheckFuLiRedPoint);
    }

}
