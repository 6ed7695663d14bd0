/*
 * Refreshes the VIP panel and time info after a successful VIP trial result; any nonzero RetType
 * changes nothing.
 */
using System.Collections.Generic;
using Shark;

// VIP 体验: RetType 0 成功
public class GC_VipProbationHandler
{
	public static void Execute(object msg)
	{
		GC_VipProbation vMsg = msg as GC_VipProbation;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType == 0)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateVipPanel);
			CEventManager.Instance.FireEvent(EEventType.Event_ShowVipTimeInfo);
		}
	}
}
