/*
 * On success, puts the returned shop entry into the shared TaiGuRelicData by TabId, then fires an
 * event carrying that entry.
 */
using System.Collections.Generic;
using Shark;

// 太古遗宝: 购买结果 (Status 0 成功), 更新该商品
public class GC_BuyTaiGuRelic_RetHandler
{
	public static void Execute(object msg)
	{
		GC_BuyTaiGuRelic vMsg = msg as GC_BuyTaiGuRelic;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Status != 0 || vMsg.ShopData == null)
		{
			return;
		}
		List<RelicShopData> list = GameManager.gameManager.PlayerDataPool.TaiGuRelicData;
		// Only the first entry with the same TabId is replaced; a new TabId is appended at the
		// end.
		int index = list.FindIndex(d => d.TabId == vMsg.ShopData.TabId);
		if (index >= 0)
		{
			list[index] = vMsg.ShopData;
		}
		else
		{
			list.Add(vMsg.ShopData);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTargetTaiGuYiBaoItem, vMsg.ShopData);
	}
}
