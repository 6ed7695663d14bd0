/*
 * Merges items the server added to the temporary bag into TmpBackPack, sorts it and refreshes the
 * bag view.
 */
using Games.GlobeDefine;
using Games.Item;
using Shark;

public class GC_AddTmpItemHandler
{
	public static void Execute(object msg)
	{
		GC_AddTmpItem gC_AddTmpItem = msg as GC_AddTmpItem;
		if (gC_AddTmpItem != null)
		{
			CItemContainer tmpBackPack = GameManager.gameManager.PlayerDataPool.TmpBackPack;
			if (tmpBackPack != null)
			{
				// The count is taken before adding so the check below can tell whether the bag was
				// empty. Function event 1 is queued only on the first fill of an empty bag, and
				// only if it is not already listed.
				int count = tmpBackPack.ItemList.Count;
				tmpBackPack.AddTmpComItem(gC_AddTmpItem.ComTmpBagItemList);
				tmpBackPack.AddTmpEquipItem(gC_AddTmpItem.EquipTmpBagItemList);
				tmpBackPack.SortTmpItem();
				if (count == 0 && !GameManager.gameManager.FuncEventManager.IsContainsCurList(1))
				{
					GameManager.gameManager.FuncEventManager.AddCacheEventQueue(1);
				}
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateTmpBagItem);
			}
		}
	}
}
