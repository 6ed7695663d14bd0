/*
 * On a zero Result, only fires the guardian info refresh event, the same one the guardian change
 * handler fires.
 */
using System.Collections.Generic;
using Shark;

// 经验副本: 守护结果 (Result 0 成功)
public class GC_ExpShouHu_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ExpShouHu_Ret vMsg = msg as GC_ExpShouHu_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Result != 0)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuInfo);
	}
}
