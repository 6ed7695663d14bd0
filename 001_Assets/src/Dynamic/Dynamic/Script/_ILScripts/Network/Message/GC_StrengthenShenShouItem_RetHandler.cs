/*
 * Applies a strengthen result to ShenShouData with the upgraded item and DeleteList, then fires
 * the strengthen event with that item's Guid and rechecks ShenShou red points.
 */
using Games.GlobeDefine;

public class GC_StrengthenShenShouItem_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_StrengthenShenShouItem_Ret vMsg = msg as Shark.GC_StrengthenShenShouItem_Ret;
		if (vMsg == null)
		{
			return;
		}

		GameManager.gameManager.PlayerDataPool.ShenShouData.StrengthenShenShouItem(vMsg.Item, vMsg.DeleteList);
		CEventManager.Instance.FireEvent<long>(EEventType.Event_StrengthenShenShou, vMsg.Item.Guid);
		GameManager.gameManager.UpAndRedPointManager.CheckShenShou();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenShouRedPoint);
	}
}
