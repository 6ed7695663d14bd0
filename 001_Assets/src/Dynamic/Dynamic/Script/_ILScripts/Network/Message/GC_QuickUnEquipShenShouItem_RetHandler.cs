/*
 * Asks ShenShouData to quick-unequip items for the given Id, then fires the quick-unequip event
 * and rechecks and announces ShenShou red points.
 */
using Games.GlobeDefine;

public class GC_QuickUnEquipShenShouItem_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_QuickUnEquipShenShouItem_Ret vMsg = msg as Shark.GC_QuickUnEquipShenShouItem_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ShenShouData.QuickUnEquipShenShouItem(vMsg.Id);
		CEventManager.Instance.FireEvent(EEventType.Event_QuickUnEquipShenShou);
		GameManager.gameManager.UpAndRedPointManager.CheckShenShou();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenShouRedPoint);
	}
}
