/*
 * Removes one item by ItemGuid from GuShenData, rechecks the red points, fires the bag and tab
 * refresh events and closes UI windows 656 to 658. Unlike the decompose reply, it fires no success
 * event and no item-point event.
 */
using System;

namespace Shark
{
	internal class GC_DeleteOldGodItem_Handler
	{
		public static void Execute(object msg)
		{
			GC_DeleteOldGodItem gc_DeleteOldGodItem = msg as GC_DeleteOldGodItem;
			if (gc_DeleteOldGodItem == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.GuShenData.DeleteGuShenItem(gc_DeleteOldGodItem.ItemGuid);
			GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
			CEventManager.Instance.FireEvent(EEventType.Event_GuShenRefreshEquipAndBag, null);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenTabRedPoint, null);
			UIManager.CloseUI(656, true, false, null, Array.Empty<object>());
			UIManager.CloseUI(657, true, false, null, Array.Empty<object>());
			UIManager.CloseUI(658, true, false, null, Array.Empty<object>());
		}
	}
}
