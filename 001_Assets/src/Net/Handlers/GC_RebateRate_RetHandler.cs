/*
 * A negative RebateRate is ignored. Otherwise only the panel refresh fires; the rate itself is not
 * stored here.
 */
using System.Collections.Generic;
using Shark;

// 充值返利: 当前返利比例, 刷新充值界面
public class GC_RebateRate_RetHandler
{
	public static void Execute(object msg)
	{
		GC_RebateRate vMsg = msg as GC_RebateRate;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RebateRate < 0f)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateRechargeAndConsumePanel);
	}
}
