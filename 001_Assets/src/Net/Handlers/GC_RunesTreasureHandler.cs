/*
 * Needs RetType 0 and at least one item. Only the first item goes to the select event, together
 * with Seat and both money gains; then the treasure value refreshes.
 */
using System.Collections.Generic;
using Shark;

// 符文寻宝: 抽取结果 (RetType 0 成功), 转盘停在 Seat
public class GC_RunesTreasureHandler
{
	public static void Execute(object msg)
	{
		GC_RuensTreasure_Ret vMsg = msg as GC_RuensTreasure_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType != 0 || vMsg.ItemList.Count == 0)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_RunesTreasureItemSelect, vMsg.Seat, vMsg.ItemList[0], vMsg.AddTreasureMoney, vMsg.AddRuneMoney);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureValue, vMsg.TreasureValue);
	}
}
