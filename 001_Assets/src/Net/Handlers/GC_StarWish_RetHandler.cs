/*
 * Turns a wish reply into parallel item and star lists, and merges the returned bottles by id into
 * the player's bottles. It then fires the single or ten-pull event depending on the item count.
 * items and starNums get one entry per ItemId; bottleIds and bottleRates get one entry per
 * returned bottle.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;

// 星愿: 许愿结果 (RetType 0 成功); 一次为单抽, 多次为十连; 星愿瓶数据随之更新
public class GC_StarWish_RetHandler
{
	public static void Execute(object msg)
	{
		GC_StarWish_Ret vMsg = msg as GC_StarWish_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType != 0)
		{
			return;
		}
		List<SMDStarWishBottleData> bottles = GameManager.gameManager.PlayerDataPool.StarWishBottlesData;
		List<CItem> items = new List<CItem>();
		List<int> starNums = new List<int>();
		List<int> bottleIds = new List<int>();
		List<int> bottleRates = new List<int>();
		int equipIndex = 0;
		for (int i = 0; i < vMsg.ItemId.Count; i++)
		{
			FB_CommonItem itemTab = FB_CommonItemProvider.Instance.GetDataById(vMsg.ItemId[i]);
			CItem item;
			// Items of ClassID 4 take the next EquipItem in order, so equips are matched to ids by
			// position. For example, ids A(4), B, C(4) use EquipItem[0] and EquipItem[1]. Once the
			// equips run out, the plain item branch is used.
			if (itemTab != null && itemTab.ClassID == 4 && equipIndex < vMsg.EquipItem.Count)
			{
				item = new CItem(vMsg.EquipItem[equipIndex]);
				starNums.Add(vMsg.EquipItem[equipIndex].StarCount);
				equipIndex++;
			}
			else
			{
				item = new CItem();
				item.ItemId = vMsg.ItemId[i];
				// -1 marks an item built without an equip, so it has no star count.
				starNums.Add(-1);
			}
			// A missing count for an index defaults to 1.
			item.ItemCount = i < vMsg.ItemCount.Count ? vMsg.ItemCount[i] : 1;
			items.Add(item);
		}
		for (int i = 0; i < vMsg.StarWishBottleData.Count; i++)
		{
			SMDStarWishBottleData bottle = vMsg.StarWishBottleData[i];
			bottleIds.Add(bottle.StarWishBottleId);
			bottleRates.Add(bottle.StarWishBottleRate);
			// Each returned bottle replaces the stored bottle with the same id, or is appended if
			// that id is new.
			int index = bottles.FindIndex(b => b.StarWishBottleId == bottle.StarWishBottleId);
			if (index >= 0)
			{
				bottles[index] = bottle;
			}
			else
			{
				bottles.Add(bottle);
			}
		}
		// Two or more items take the ten-pull event; one or zero items take the single event.
		if (items.Count > 1)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_TenStarWishUpdate, items, starNums, bottleIds, bottleRates);
		}
		else
		{
			CEventManager.Instance.FireEvent(EEventType.Event_SingleStarWishUpdate, items, starNums, bottleIds, bottleRates);
		}
	}
}
