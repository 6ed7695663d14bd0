/*
 * Turns a draw reply into item tips and two parallel lists, items and stars, for the wheel; a
 * failed draw only fires the fail event. Both lists are built index by index, so they have as many
 * entries as ItemIDList.
 */
using System.Collections.Generic;
using Shark;
using Games.Item;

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
		List<CItem> items = new List<CItem>();
		List<int> stars = new List<int>();
		for (int i = 0; i < vMsg.ItemIDList.Count; i++)
		{
			// A missing count for an index falls back to 1. For example, three ids with two counts
			// give the third item a count of 1.
			MessageTipManager.ShowItemTips(vMsg.ItemIDList[i], i < vMsg.ItemCountList.Count ? vMsg.ItemCountList[i] : 1);
			items.Add(new CItem { ItemId = vMsg.ItemIDList[i], ItemCount = i < vMsg.ItemCountList.Count ? vMsg.ItemCountList[i] : 1 });
			// Each prize gets a star value of 0, which keeps stars lined up with items.
			stars.Add(0);
		}
		// the wheel turns to the seat and shows the prizes (MondayLuckDrawPanel.SelectItem)
		CEventManager.Instance.FireEvent<int, List<CItem>, List<int>>(EEventType.Event_MondayLuckDrawRollItem, vMsg.Seat, items, stars);
		CEventManager.Instance.FireEvent(EEventType.Event_MondayLuckDrawItemsUpdate);
		CEventManager.Instance.FireEvent(EEventType.Event_MondayLuckDrawRollNewIcon);
	}
}
