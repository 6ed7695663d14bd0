/*
 * On a daily recharge award reply, fires only the daily recharge refresh; the reply's fields are
 * not read.
 */
using Shark;
using Games.GlobeDefine;

public class GC_DailyRechargeAward_RetHandler
{
    public static void Execute(object msg)
    {
        GC_DailyRechargeAward_Ret data = msg as GC_DailyRechargeAward_Ret;
        if (null == data)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshDailyRecharge);

    }
}
