/*
 * Clears the shared BaiWanGetItemList2 and refills it from the message, keeping the same list
 * object, so earlier references see the new items; then fires the second refresh event.
 */
using System.Collections.Generic;
using Shark;

// 百万集结(二): 已获得的物品
public class GC_BaiWanJiJieItems2_RetHandler
{
	public static void Execute(object msg)
	{
		GC_BaiWanJiJieItems2 vMsg = msg as GC_BaiWanJiJieItems2;
		if (vMsg == null)
		{
			return;
		}
		List<int> items = GameManager.gameManager.PlayerDataPool.BaiWanGetItemList2;
		items.Clear();
		items.AddRange(vMsg.BaiWanJiJieItems);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBaiWanState2);
	}
}
