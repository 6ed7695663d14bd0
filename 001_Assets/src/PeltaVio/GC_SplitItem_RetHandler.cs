/*
 * Applies a split reply: the original stack's count is set to the server value and the new stack
 * is added to the backpack.
 */
using Games.GlobeDefine;
using Games.Item;
using Shark;

public class GC_SplitItem_RetHandler
{
	public static void Execute(object msg)
	{
		GC_SplitItem_Ret gC_SplitItem_Ret = msg as GC_SplitItem_Ret;
		if (gC_SplitItem_Ret != null)
		{
			CItemContainer backPack = GameManager.gameManager.PlayerDataPool.BackPack;
			CItem itemByGuid = backPack.GetItemByGuid(gC_SplitItem_Ret.OriginItemGuid);
			if (itemByGuid != null)
			{
				itemByGuid.ItemCount = gC_SplitItem_Ret.OriginItemCount;
			}
			// The new stack is added even if the original is missing, but the split event fires
			// only when the original was found.
			backPack.AddItem(gC_SplitItem_Ret.NewItem);
			if (itemByGuid != null)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_SplitItem, itemByGuid.ItemGuid, itemByGuid.ItemCount, gC_SplitItem_Ret.NewItem.ItemGuid);
			}
		}
	}
}
