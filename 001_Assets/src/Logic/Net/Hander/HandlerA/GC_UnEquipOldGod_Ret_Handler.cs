/*
 * Mirrors the equip reply for unequipping. GuShenData refreshes the item by Guid and the red
 * points are rechecked. The bag, tab, ZhuZhan and item update events then fire, with GodId for the
 * last one, and windows 656 and 657 close. No OnEquipEffect step runs.
 */
using System;

namespace Shark
{
	internal class GC_UnEquipOldGod_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_UnEquipOldGod_Ret gc_UnEquipOldGod_Ret = msg as GC_UnEquipOldGod_Ret;
			if (gc_UnEquipOldGod_Ret == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.GuShenData.OnUnEquipRefresh(gc_UnEquipOldGod_Ret.Guid);
			GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
			CEventManager.Instance.FireEvent(EEventType.Event_GuShenRefreshEquipAndBag, null);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenTabRedPoint, null);
			CEventManager.Instance.FireEvent(EEventType.Event_GuShenZhuZhanRedPoint, null);
			CEventManager.Instance.FireEvent<int>(EEventType.Event_GuShenEquipItemUpdate, gc_UnEquipOldGod_Ret.GodId, null);
			UIManager.CloseUI(656, true, false, null, Array.Empty<object>());
			UIManager.CloseUI(657, true, false, null, Array.Empty<object>());
		}
	}
}
