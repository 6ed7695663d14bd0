/*
 * Shows one tip per item id, using the matching count or 1 when counts run short. It then asks the
 * treasure value display to refresh.
 */
using System.Collections.Generic;
using Shark;

// 新寻宝: 抽到的物品, 逐个提示
public class GC_NewTreasure_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_NewTreasure_Ret vMsg = msg as GC_NewTreasure_Ret;
		if (vMsg == null)
		{
			return;
		}
		for (int i = 0; i < vMsg.ItemIdList.Count; i++)
		{
			MessageTipManager.ShowItemTips(vMsg.ItemIdList[i], i < vMsg.ItemCountList.Count ? vMsg.ItemCountList[i] : 1);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureValue);
	}
}
