/*
 * After the chosen grand prize is confirmed, fires the items refresh and the new-icon event. The
 * message's contents are not read.
 */
using System.Collections.Generic;
using Shark;

// 周一抽奖: 设定的大奖
public class GC_MondayLuckDrawSetReward_RetHandler
{
	public static void Execute(object msg)
	{
		GC_MondayLuckDrawSetReward_Ret vMsg = msg as GC_MondayLuckDrawSetReward_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_MondayLuckDrawItemsUpdate);
		CEventManager.Instance.FireEvent(EEventType.Event_MondayLuckDrawSelectItemNewIcon);
	}
}
