/*
 * On a recharge gift reply, fires the refresh for the first-recharge view and both recharge red
 * points; the reply's fields are not read.
 */
using Shark;

public class GC_RechargeGift_RetHandler
{
    public static void Execute(object msg)
    {
        GC_RechargeGift_Ret data = msg as GC_RechargeGift_Ret;
        if (null == data)
        {
            return;
        }
       
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateFirstRecharge);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckChongZhoRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowRechargeRedPoint);
    }
}
