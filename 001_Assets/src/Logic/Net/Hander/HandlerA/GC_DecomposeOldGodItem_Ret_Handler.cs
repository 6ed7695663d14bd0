/*
 * After a decompose reply, removes every Guid in GuidList from GuShenData and rechecks the GuShen
 * red points. It then fires the refresh, red-point, decompose-success and item-point events and
 * closes UI windows 656, 657 and 658. The items are removed before the events fire, so listeners
 * read the reduced bag.
 */
using System;

namespace Shark
{
	internal class GC_DecomposeOldGodItem_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_DecomposeOldGodItem_Ret gc_DecomposeOldGodItem_Ret = msg as GC_DecomposeOldGodItem_Ret;
			if (gc_DecomposeOldGodItem_Ret == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.GuShenData.DeleteGuShenItem(gc_DecomposeOldGodItem_Ret.GuidList);
			GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
			CEventManager.Instance.FireEvent(EEventType.Event_GuShenRefreshEquipAndBag, null);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenTabRedPoint, null);
			CEventManager.Instance.FireEvent(EEventType.Event_GuShenDecomposeSuccess, null);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateOldGoldItemPoint, null);
			UIManager.CloseUI(656, true, false, null, Array.Empty<object>());
			UIManager.CloseUI(657, true, false, null, Array.Empty<object>());
			UIManager.CloseUI(658, true, false, null, Array.Empty<object>());
		}
	}
}
