using Games.GlobeDefine;
using Games.Item;
using Shark;

public class GC_UpdateEquipHandler
{
	// A piece of equipment changed on the server (star count, bind, time ...): the worn one or the bag's, as
	// GC_UpdateItem_Ret_Handler updates them.
	public static void Execute(object msg)
	{
		GC_UpdateEquip gC_UpdateEquip = msg as GC_UpdateEquip;
		if (gC_UpdateEquip == null || gC_UpdateEquip.EquipItem == null)
		{
			return;
		}
		PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
		SMDEquipItem equip = gC_UpdateEquip.EquipItem;
		CItemContainer pack = playerDataPool.EquipPack.GetItemByGuid(equip.ItemGuid) != null ? playerDataPool.EquipPack : playerDataPool.BackPack;
		pack.UpdateItem(equip);
		CEventManager.Instance.FireEvent<CItem>(EEventType.Event_AddItem, pack.GetItemByGuid(equip.ItemGuid));
	}
}
