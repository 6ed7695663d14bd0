/*
 * On success, syncs the bought item into AcTreasureHuntDataList, then fires the purchase event
 * with its TabId and a second event for cost items; otherwise nothing changes.
 */
using System.Collections.Generic;
using Shark;

// 上古封印商店: 购买结果 (Status 0 成功)
public class GC_BuyAncientSealShop_RetHandler
{
	public static void Execute(object msg)
	{
		GC_BuyAncientSealShop vMsg = msg as GC_BuyAncientSealShop;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Status != 0 || vMsg.BuyShopData == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.SyncAcHuntShopItem(vMsg.BuyShopData);
		CEventManager.Instance.FireEvent(EEventType.Event_GC_BuyAncientSealShop, vMsg.BuyShopData.TabId);
		CEventManager.Instance.FireEvent(EEventType.Event_GC_BuyAncientSealShopCostItem);
	}
}
