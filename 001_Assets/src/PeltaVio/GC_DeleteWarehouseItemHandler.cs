/*
 * Handles items moved from the warehouse to the backpack. The warehouse entry is removed by guid,
 * and each returned item and equipment piece is added to the backpack. Events, a tip and an
 * item-change refresh on the main player follow.
 */
using Games.Item;
using Games.LogicObj;
using Shark;

public class GC_DeleteWarehouseItemHandler
{
	public static void Execute(object msg)
	{
		GC_DeleteWarehouseItem gC_DeleteWarehouseItem = msg as GC_DeleteWarehouseItem;
		if (gC_DeleteWarehouseItem == null)
		{
			return;
		}
		WarehouseData warehouseData = GameManager.gameManager.PlayerDataPool.WarehouseData;
		CItemContainer backPack = GameManager.gameManager.PlayerDataPool.BackPack;
		warehouseData.RemoveWarehouseItem(gC_DeleteWarehouseItem.DeleteItemGuid);
		CItem itemByUse = null;
		for (int i = 0; i < gC_DeleteWarehouseItem.AddItemList.Count; i++)
		{
			int tmpItemCount = 0;
			itemByUse = backPack.AddItem(gC_DeleteWarehouseItem.AddItemList[i], out tmpItemCount);
			// Event_AddItem fires for each added item only while UI 77 is open. The out count from
			// AddItem is not used.
			if (UIManager.GetUIByUIInfo(77) != null)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_AddItem, itemByUse);
			}
		}
		for (int j = 0; j < gC_DeleteWarehouseItem.AddEquipList.Count; j++)
		{
			itemByUse = backPack.AddEquip(gC_DeleteWarehouseItem.AddEquipList[j]);
			if (UIManager.GetUIByUIInfo(77) != null)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_AddItem, itemByUse);
			}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_WarehouseDeleteItem, gC_DeleteWarehouseItem.DeleteItemGuid);
		MessageTipManager.ShowTips(82004);
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			mainPlayer.OnItemChange();
		}
		CEventManager.Instance.FireEvent(EEventType.Event_BlessingRoleRed);
	}
}
