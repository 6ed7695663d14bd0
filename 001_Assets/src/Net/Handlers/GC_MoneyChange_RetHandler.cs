/*
 * Passes the exchange's Succ flag to the message box event, whether it succeeded or not.
 */
using System.Collections.Generic;
using Shark;

// 货币兑换: 结果
public class GC_MoneyChange_RetHandler
{
	public static void Execute(object msg)
	{
		GC_MoneyChange_Ret vMsg = msg as GC_MoneyChange_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_MoneyChangeBox, vMsg.Succ);
	}
}
