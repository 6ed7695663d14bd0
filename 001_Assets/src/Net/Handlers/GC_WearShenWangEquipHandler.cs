/*
 * Equips the armour item with this Guid for its season in ZhanJiaData, then fires the slot,
 * attribute view and equip events, the last one with false and the Guid.
 */
using System.Collections.Generic;
using Shark;

// 神王战甲: 穿上战甲
public class GC_WearShenWangEquipHandler
{
	public static void Execute(object msg)
	{
		GC_WearShenWangEquip vMsg = msg as GC_WearShenWangEquip;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ZhanJiaData.EquipZhanJiaItem(vMsg.SeasonId, vMsg.Guid);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangEquipSlot);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangAttrView);
		// the armour window (586) redraws its slots and bag on this
		CEventManager.Instance.FireEvent<bool, long>(EEventType.Event_EquipZhanJiaItem, false, vMsg.Guid);
	}
}
