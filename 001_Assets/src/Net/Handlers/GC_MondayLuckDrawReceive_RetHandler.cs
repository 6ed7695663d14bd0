/*
 * Reports a successful mission reward claim only as an event, so the mission list refreshes. The
 * message's fields are not read.
 */
using System.Collections.Generic;
using Shark;

// 周一抽奖: 领取任务奖励成功
public class GC_MondayLuckDrawReceive_RetHandler
{
	public static void Execute(object msg)
	{
		GC_MondayLuckDrawReceive_Ret vMsg = msg as GC_MondayLuckDrawReceive_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_MondayLuckDrawMissionUpdate);
	}
}
