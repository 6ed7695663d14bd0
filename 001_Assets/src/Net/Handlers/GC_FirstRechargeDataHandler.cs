/*
 * Replaces the shared FirstRechargeData contents in place with the message's list, so an empty
 * list clears every tier, then fires the data event.
 */
using System.Collections.Generic;
using Shark;

// 首充: 已首充的档位
public class GC_FirstRechargeDataHandler
{
	public static void Execute(object msg)
	{
		GC_FirstRechargeData vMsg = msg as GC_FirstRechargeData;
		if (vMsg == null)
		{
			return;
		}
		List<SMDFirstRechargeData> list = GameManager.gameManager.PlayerDataPool.FirstRechargeData;
		list.Clear();
		list.AddRange(vMsg.FirstRechargeList);
		CEventManager.Instance.FireEvent(EEventType.Event_FirstRechargeData);
	}
}
