using System.Collections.Generic;
using Games.Item;
using Shark;

/// <summary>
/// The main player's warehouse: an item container filled by GC_ItemList and changed by the warehouse
/// add / delete messages; its size follows the unlocked warehouse cells (GC_Add_BackPack_Capacity_Ret).
/// </summary>
public class WarehouseData
{
	public CItemContainer WarehouseList { get; } = new CItemContainer(0);

	public void InitWarehouseList(List<SMDComItem> comItems, List<SMDEquipItem> equips)
	{
		WarehouseList.ClearItem();
		WarehouseList.AddItem(comItems);
		WarehouseList.AddItem(equips);
	}

	public void ChangeSize(int size)
	{
		WarehouseList.SetContainerSize(size);
	}

	public void AddWarehouseItem(List<SMDComItem> items)
	{
		WarehouseList.AddItem(items);
	}

	public void AddWarehouseEquip(List<SMDEquipItem> equips)
	{
		WarehouseList.AddItem(equips);
	}

	/// <summary>An item taken out of the warehouse: the whole cell goes.</summary>
	public void RemoveWarehouseItem(long guid)
	{
		CItem item = WarehouseList.GetItemByGuid(guid);
		if (item != null)
		{
			WarehouseList.DeleteItem(item, item.ItemCount);
		}
	}
}
