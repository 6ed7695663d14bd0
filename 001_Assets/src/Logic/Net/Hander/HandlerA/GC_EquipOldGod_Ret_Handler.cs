/*
 * Applies an equip reply. GuShenData refreshes the item by Guid, the red points are rechecked and
 * the refresh events fire, with GodId passed to the item update event. OnEquipEffect then runs for
 * that god and item, and windows 656 and 657 close.
 */
using System;

namespace Shark
{
	internal class GC_EquipOldGod_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_EquipOldGod_Ret gc_EquipOldGod_Ret = msg as GC_EquipOldGod_Ret;
			if (gc_EquipOldGod_Ret == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.GuShenData.OnEquipRefresh(gc_EquipOldGod_Ret.Guid);
			GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
			CEventManager.Instance.FireEvent(EEventType.Event_GuShenRefreshEquipAndBag, null);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenTabRedPoint, null);
			CEventManager.Instance.FireEvent(EEventType.Event_GuShenZhuZhanRedPoint, null);
			CEventManager.Instance.FireEvent<int>(EEventType.Event_GuShenEquipItemUpdate, gc_EquipOldGod_Ret.GodId, null);
			// This runs after the events have fired, so listeners have already seen the refreshed
			// equip state when the effect step starts.
			GameManager.gameManager.PlayerDataPool.GuShenData.OnEquipEffect(gc_EquipOldGod_Ret.GodId, gc_EquipOldGod_Ret.Guid);
			UIManager.CloseUI(656, true, false, null, Array.Empty<object>());
			UIManager.CloseUI(657, true, false, null, Array.Empty<object>());
		}
	}
}
