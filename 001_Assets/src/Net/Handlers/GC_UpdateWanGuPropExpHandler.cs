/*
 * Applies a WanGu prop exp change to the pooled data, then fires the exp event with the crit
 * count, quick flag and money cost, followed by the exp red-dot event.
 */
using System.Collections.Generic;
using Shark;

// 万古奇宝: 道具等级经验变化 (CG_UpdateWanGuPropExp 的回复)
public class GC_UpdateWanGuPropExpHandler
{
	public static void Execute(object msg)
	{
		GC_UpdateWanGuPropExp vMsg = msg as GC_UpdateWanGuPropExp;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SyncQBExpAndLv(vMsg);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBPropExp, vMsg.CriticalCount, vMsg.IsQuick, vMsg.MoneyCost);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBPropExpRed);
	}
}
