using System.Collections.Generic;
using Shark;

// 周一抽奖: 抽奖结果 (RetType 0 成功)
public class GC_MondayLuckDrawRoll_RetHandler
{
	public static void Execute(object msg)
	{
		GC_MondayLuckDrawRoll_Ret vMsg = msg as GC_MondayLuckDrawRoll_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType != 0)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_MondayLuckDrawRollFail);
			return;
		}
		for (int i = 0; i < vMsg.ItemIDList.Count; i++)
		{
			MessageTipManager.ShowItemTips(vMsg.ItemIDList[i], i < vMsg.ItemCountList.Count ? vMsg.ItemCountList[i] : 1);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_MondayLuckDrawItemsUpdate);
		CEventManager.Instance.FireEvent(EEventType.Event_MondayLuckDrawRollNewIcon);
	}
}
