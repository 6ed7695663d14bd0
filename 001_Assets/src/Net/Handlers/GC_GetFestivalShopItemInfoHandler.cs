/*
 * Refills one of six shared shop lists, chosen by ShopType, then refreshes the lucky roll pools;
 * no event is fired.
 */
using System.Collections.Generic;
using Shark;

// 节日商店: ShopType 1-6 各自的商品列表 (FestivalShopInfo, FestivalShopInfo2...6), 以及幸运转盘的高低档奖池
public class GC_GetFestivalShopItemInfoHandler
{
	public static void Execute(object msg)
	{
		GC_GetFestivalShopItemInfo vMsg = msg as GC_GetFestivalShopItemInfo;
		if (vMsg == null)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		List<FestivalShopItemInfo> shop = null;
		switch (vMsg.ShopType)
		{
			case 1:
				shop = pool.FestivalShopInfo;
				break;
			case 2:
				shop = pool.FestivalShopInfo2;
				break;
			case 3:
				shop = pool.FestivalShopInfo3;
				break;
			case 4:
				shop = pool.FestivalShopInfo4;
				break;
			case 5:
				shop = pool.FestivalShopInfo5;
				break;
			case 6:
				shop = pool.FestivalShopInfo6;
				break;
		}
		// An unknown ShopType, such as 7, leaves shop null, so no shop list changes, but the roll
		// pools below can still update.
		if (shop != null)
		{
			shop.Clear();
			shop.AddRange(vMsg.ItemList);
		}
		// Each roll pool is replaced only when the message carries entries; an empty list keeps
		// the earlier pool instead of clearing it.
		if (vMsg.LowRollList.Count > 0)
		{
			pool.LowLuckyRollInfo.Clear();
			pool.LowLuckyRollInfo.AddRange(vMsg.LowRollList);
		}
		if (vMsg.HighRollList.Count > 0)
		{
			pool.HighLuckyRollInfo.Clear();
			pool.HighLuckyRollInfo.AddRange(vMsg.HighRollList);
		}
	}
}
