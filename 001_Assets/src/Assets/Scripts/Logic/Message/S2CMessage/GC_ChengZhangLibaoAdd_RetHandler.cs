/*
 * Turns the extra reward flag into a state number in the player data pool, then refreshes the
 * extra reward view and the FuLi red point.
 */
using Shark;
using UnityEngine;
using Spine;


public class GC_ChengZhangLibaoAdd_RetHandler
{

    public static void Execute(object msg)
    {
        GC_ChengZhangLibaoAdd_Ret data = msg as GC_ChengZhangLibaoAdd_Ret;
        if (data == null) return;
        // When isTake is true the state is 2, otherwise 1; this handler sets no other value.
        if (data.isTake)
        {
            GameManager.gameManager.PlayerDataPool.ChengZhangLiBaoExtraRewardState = 2;
        }
        else
        {
            GameManager.gameManager.PlayerDataPool.ChengZhangLiBaoExtraRewardState = 1;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_ChengZhangLiBaoExtraRewardUpdate);
        CEventManager.Instance.FireEvent(EEventType.EventCheckFuLiRedPoint);
    }

}
