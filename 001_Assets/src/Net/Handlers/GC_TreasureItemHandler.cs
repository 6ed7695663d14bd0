/*
 * Turns a successful draw result into the select event for the first drawn item, followed by a
 * treasure value update.
 */
using System.Collections.Generic;
using Shark;

// 道具寻宝: 抽取结果 (RetType 0 成功), ItemTreasurePanel 的转盘 (装备寻宝的是 GC_EquipTreasureItemHandler)
public class GC_TreasureItemHandler
{
	public static void Execute(object msg)
	{
		GC_TreasureItem_Ret vMsg = msg as GC_TreasureItem_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType != 0 || vMsg.ItemId.Count == 0)
		{
			return;
		}
		// Only the first entry of each list is used; when an entry is missing, the equip becomes
		// null and the count becomes 1.
		SMDEquipItem equip = vMsg.EquipItem.Count > 0 ? vMsg.EquipItem[0] : null;
		int count = vMsg.ItemCount.Count > 0 ? vMsg.ItemCount[0] : 1;
		CEventManager.Instance.FireEvent(EEventType.Event_TreasureItemSelect, vMsg.ItemId[0], equip, vMsg.AddTreasureMoney, vMsg.AddRuneMoney, count);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureValue, vMsg.TreasureValue);
	}
}
