/*
 * On a zero Result fires the encourage refresh event; other results do nothing, and nothing is
 * stored.
 */
using System.Collections.Generic;
using Shark;

// 经验副本: 鼓舞结果 (Result 0 成功)
public class GC_ExpEncourage_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ExpEncourage_Ret vMsg = msg as GC_ExpEncourage_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Result != 0)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateExpEncourage);
	}
}
