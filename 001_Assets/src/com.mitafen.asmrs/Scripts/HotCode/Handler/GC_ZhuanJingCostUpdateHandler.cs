/*
 * Fires the ZhuanJing cost update event whenever this message arrives; its contents are ignored.
 */
using Shark;

/// <summary>
/// 附魂注入消耗其他玩家同步
/// </summary>
public class GC_ZhuanJingCostUpdateHandler
{
    public static void Execute(object msg)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateZhuanJingCost);
    }


}
