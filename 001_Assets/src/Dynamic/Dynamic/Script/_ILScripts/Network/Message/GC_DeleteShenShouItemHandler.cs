/*
 * Removes the listed items from ShenShouData, then fires the shared add-or-delete item event so
 * views can rebuild.
 */
using Games.GlobeDefine;

public class GC_DeleteShenShouItemHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_DeleteShenShouItem vMsg = msg as Shark.GC_DeleteShenShouItem;
		if (vMsg == null)
		{
			return;
		}

		GameManager.gameManager.PlayerDataPool.ShenShouData.DeleteShenShouItem(vMsg.ItemList);
		CEventManager.Instance.FireEvent(EEventType.Event_AddorDeleteShenShouItem);
	}
}
