/*
 * Sets the shop end time on the shared AcTreasureHuntDataList, then syncs each listed item into it
 * in order; no event is fired here.
 */
using System.Collections.Generic;
using Shark;

// 上古封印商店: 商品与结束时间
public class GC_AncientSealShopData_RetHandler
{
	public static void Execute(object msg)
	{
		GC_AncientSealShopData vMsg = msg as GC_AncientSealShopData;
		if (vMsg == null)
		{
			return;
		}
		AcTreasureHuntDataList data = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList;
		data.ShopEndTime = vMsg.ShopEndTime;
		for (int i = 0; i < vMsg.AncientSealShopData.Count; i++)
		{
			data.SyncAcHuntShopItem(vMsg.AncientSealShopData[i]);
		}
	}
}
