/*
 * Rebuilds the warehouse container from the reply, then fires the warehouse event with the records
 * and the red point event. The container is cleared first, so afterwards it holds only the items
 * of the latest reply.
 */
using System.Collections.Generic;
using Shark;

// 寻宝仓库: 打开时的寻宝记录 (仓库物品随背包消息同步, 这里只标记需要重新排序)
public class GC_OpenTreasureWarehouseHandler
{
	public static void Execute(object msg)
	{
		GC_OpenTreasureWarehouse_Ret vMsg = msg as GC_OpenTreasureWarehouse_Ret;
		if (vMsg == null)
		{
			return;
		}
		// IsSort is set to false before the refill, marking the new contents as not yet sorted.
		GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = false;
		// the warehouse's items, as the server sends them with the records
		Games.Item.CItemContainer warehouse = GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.m_WarehouseList;
		warehouse.ClearItem();
		for (int i = 0; i < vMsg.Item.Count; i++)
		{
			// An entry with a ComItem is added as an item; otherwise its EquipItem is added as
			// equipment. An entry with neither is skipped.
			if (vMsg.Item[i].ComItem != null)
			{
				warehouse.AddItem(new Games.Item.CItem(vMsg.Item[i].ComItem));
			}
			else if (vMsg.Item[i].EquipItem != null)
			{
				warehouse.AddEquip(vMsg.Item[i].EquipItem);
			}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureWarehouse, vMsg.Record);
		CEventManager.Instance.FireEvent(EEventType.Event_TreasureWarehouseRedPoint);
	}
}
