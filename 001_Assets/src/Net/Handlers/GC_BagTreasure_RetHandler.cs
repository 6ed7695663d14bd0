/*
 * Ignores null messages and any nonzero RetType; on success it fires the treasure value event with
 * no argument.
 */
using System.Collections.Generic;
using Shark;

// 背包寻宝: 结果 (RetType 0 成功)
public class GC_BagTreasure_RetHandler
{
	public static void Execute(object msg)
	{
		GC_BagTreasure_Ret vMsg = msg as GC_BagTreasure_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType != 0)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureValue);
	}
}
