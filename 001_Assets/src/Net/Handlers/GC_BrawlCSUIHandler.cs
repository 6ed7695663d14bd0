/*
 * Passes LeaveTime when Op is true and otherwise 0 as a long; nothing is stored.
 */
using System.Collections.Generic;
using Shark;

// 乱斗副本: 离场倒计时 (Op 为真时显示)
public class GC_BrawlCSUIHandler
{
	public static void Execute(object msg)
	{
		GC_BrawlCSUI vMsg = msg as GC_BrawlCSUI;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_ShowBrawlCountDown, vMsg.Op ? vMsg.LeaveTime : 0L);
	}
}
