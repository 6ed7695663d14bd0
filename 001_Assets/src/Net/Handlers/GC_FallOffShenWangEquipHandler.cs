/*
 * Unequips the piece by season id and Guid in the pool's ZhanJiaData, then refreshes the equip
 * slots before the attribute view.
 */
using System.Collections.Generic;
using Shark;

// 神王战甲: 卸下战甲
public class GC_FallOffShenWangEquipHandler
{
	public static void Execute(object msg)
	{
		GC_FallOffShenWangEquip vMsg = msg as GC_FallOffShenWangEquip;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ZhanJiaData.UnEquipZhanJiaItem(vMsg.SeasonId, vMsg.Guid);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangEquipSlot);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangAttrView);
	}
}
