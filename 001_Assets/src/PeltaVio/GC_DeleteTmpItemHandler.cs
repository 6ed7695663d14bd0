/*
 * Removes a server-deleted item from the temporary bag and closes UI 81 once the bag is empty.
 */
using Games.GlobeDefine;
using Games.Item;
using Shark;

public class GC_DeleteTmpItemHandler
{
	public static void Execute(object msg)
	{
		GC_DeleteTmpItem gC_DeleteTmpItem = msg as GC_DeleteTmpItem;
		if (gC_DeleteTmpItem != null)
		{
			CItemContainer tmpBackPack = GameManager.gameManager.PlayerDataPool.TmpBackPack;
			if (tmpBackPack == null)
			{
				return;
			}
			CItem itemByGuid = tmpBackPack.GetItemByGuid(gC_DeleteTmpItem.ItemGuid);
			// Deletion needs both the guid and the item ID to match. On a mismatch, the emptiness
			// check and the refresh still run.
			if (itemByGuid != null && itemByGuid.ItemId == gC_DeleteTmpItem.ItemId)
			{
				tmpBackPack.DeleteItem(itemByGuid, itemByGuid.ItemCount);
			}
			if (tmpBackPack.GetList().Count <= 0)
			{
				UIManager.CloseUI(81, true);
				CEventManager.Instance.FireEvent(EEventType.Event_FindEventUnit, 1);
			}
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateTmpBagItem);
		}
	}
}
