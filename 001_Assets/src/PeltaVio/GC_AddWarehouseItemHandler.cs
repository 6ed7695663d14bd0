/*
 * Handles items moved from the backpack into the warehouse. The new items and equipment join
 * WarehouseData and the source stack leaves the backpack. Events then tell the warehouse and
 * backpack views what changed, followed by a tip and an item-change refresh on the main player.
 */
using System.Collections.Generic;
using Games.Item;
using Games.LogicObj;
using Shark;

public class GC_AddWarehouseItemHandler
{
	public static void Execute(object msg)
	{
		GC_AddWarehouseItem gC_AddWarehouseItem = msg as GC_AddWarehouseItem;
		if (gC_AddWarehouseItem == null)
		{
			return;
		}
		WarehouseData warehouseData = GameManager.gameManager.PlayerDataPool.WarehouseData;
		warehouseData.AddWarehouseItem(gC_AddWarehouseItem.AddItemList);
		warehouseData.AddWarehouseEquip(gC_AddWarehouseItem.AddEquipList);
		CItemContainer backPack = GameManager.gameManager.PlayerDataPool.BackPack;
		// The whole stack is deleted using its own count. A guid not found in the backpack skips
		// both the deletion and the backpack event below.
		CItem itemByGuid = backPack.GetItemByGuid(gC_AddWarehouseItem.DeleteItemGuid);
		if (itemByGuid != null)
		{
			backPack.DeleteItem(itemByGuid, itemByGuid.ItemCount);
		}
		// The guid list comes from a pool and is handed back by the callback passed with the
		// event, not here.
		List<long> guid = MyListPool<long>.Get();
		for (int i = 0; i < gC_AddWarehouseItem.AddItemList.Count; i++)
		{
			guid.Add(gC_AddWarehouseItem.AddItemList[i].ItemGuid);
		}
		for (int j = 0; j < gC_AddWarehouseItem.AddEquipList.Count; j++)
		{
			guid.Add(gC_AddWarehouseItem.AddEquipList[j].ItemGuid);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_WarehouseAddItem, guid, delegate
		{
			MyListPool<long>.Recycle(guid);
		});
		if (itemByGuid != null)
		{
			// ItemCount is read after DeleteItem, so it carries whatever the item object holds
			// after removal.
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateBackPackItem, itemByGuid.ItemGuid, itemByGuid.ItemCount);
		}
		MessageTipManager.ShowTips(82003);
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			mainPlayer.OnItemChange();
		}
		CEventManager.Instance.FireEvent(EEventType.Event_BlessingRoleRed);
	}
}
