/*
 * Handles the recharge-and-consume activity reply. Type 0 refreshes its panel, the XianYu red
 * point and all red points. Any other Type shows tip 11624 instead. No data is stored here.
 */
using System;
using Shark;
using Games.GlobeDefine;


public class GC_RechargeAndConsumeActivity_RetHandler
{
    public static void Execute(object msg)
    {
        GC_RechargeAndConsumeActivity_Ret data = msg as GC_RechargeAndConsumeActivity_Ret;
        if (null == data)
        {
            return;
        }
        if(data.Type == 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateRechargeAndConsumePanel);
            CEventManager.Instance.FireEvent(EEventType.Event_XianYuRedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        }
        else
        {
            MessageTipManager.ShowTips(11624);         
        }
        
    }
}
