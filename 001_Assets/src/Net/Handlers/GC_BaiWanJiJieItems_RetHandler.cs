/*
 * Empties the shared BaiWanGetItemList and appends the message's items into the same list object,
 * then fires the refresh event once.
 */
using System.Collections.Generic;
using Shark;

// 百万集结: 已获得的物品
public class GC_BaiWanJiJieItems_RetHandler
{
	public static void Execute(object msg)
	{
		GC_BaiWanJiJieItems vMsg = msg as GC_BaiWanJiJieItems;
		if (vMsg == null)
		{
			return;
		}
		List<int> items = GameManager.gameManager.PlayerDataPool.BaiWanGetItemList;
		items.Clear();
		items.AddRange(vMsg.BaiWanJiJieItems);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBaiWanState);
	}
}
