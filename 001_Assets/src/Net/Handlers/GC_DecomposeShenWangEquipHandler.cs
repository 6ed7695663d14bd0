/*
 * Removes the decomposed pieces from ZhanJiaData while passing both returned integral totals, then
 * fires the GuShen and ZhanJia decompose success events, in that order.
 */
using System.Collections.Generic;
using Shark;

// 神王战甲: 分解, 返还积分
public class GC_DecomposeShenWangEquipHandler
{
	public static void Execute(object msg)
	{
		GC_DecomposeShenWangEquip vMsg = msg as GC_DecomposeShenWangEquip;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ZhanJiaData.DeleteZhanJiaItem(vMsg.DecomposeList, vMsg.CurrIntegral, vMsg.PracticeIntegral);
		CEventManager.Instance.FireEvent(EEventType.Event_GuShenDecomposeSuccess);
		CEventManager.Instance.FireEvent(EEventType.Event_ZhanJiaDecomposeSuccess);
	}
}
