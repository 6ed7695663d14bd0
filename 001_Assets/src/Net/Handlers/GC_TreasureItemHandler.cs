using System.Collections.Generic;
using Shark;

// 寻宝: 抽取结果 (RetType 0 成功), 与装备寻宝同一转盘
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
		SMDEquipItem equip = vMsg.EquipItem.Count > 0 ? vMsg.EquipItem[0] : null;
		int count = vMsg.ItemCount.Count > 0 ? vMsg.ItemCount[0] : 1;
		CEventManager.Instance.FireEvent(EEventType.Event_EquipTreasureItemSelect, vMsg.ItemId[0], equip, vMsg.AddTreasureMoney, vMsg.AddRuneMoney, count);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureValue, vMsg.TreasureValue);
	}
}
