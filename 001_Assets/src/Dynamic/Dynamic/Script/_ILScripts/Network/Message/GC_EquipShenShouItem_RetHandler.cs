/*
 * Equips or unequips a ShenShou item by Guid and Id, then fires an event with the Guid, the
 * unequip flag and the component, and rechecks red points.
 */
using System;
using Games.GlobeDefine;

public class GC_EquipShenShouItem_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_EquipShenShouItem_Ret vMsg = msg as Shark.GC_EquipShenShouItem_Ret;
		if (vMsg == null)
		{
			return;
		}

        // Read before the data changes, so listeners get the component from the prior state.
        int partInfo = GameManager.gameManager.PlayerDataPool.ShenShouData.GetComponentByGuid(vMsg.Guid);
		// An unset IsUnEquip flag counts as an equip.
		if (vMsg.IsUnEquipSpecified && vMsg.IsUnEquip)
        {
			GameManager.gameManager.PlayerDataPool.ShenShouData.UnEquipShenShouItem(vMsg.Guid, vMsg.Id);
        }
		else
        {
			GameManager.gameManager.PlayerDataPool.ShenShouData.EquipShenShouItem(vMsg.Guid, vMsg.Id);
		}

		CEventManager.Instance.FireEvent(EEventType.Event_EquipShenShouItem, vMsg.Guid, vMsg.IsUnEquipSpecified && vMsg.IsUnEquip, partInfo);
		GameManager.gameManager.UpAndRedPointManager.CheckShenShou();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenShouRedPoint);
	}
}
