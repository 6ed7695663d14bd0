/*
 * When a claim succeeds, sets the matching entry's state to 1 and fires the same event as the
 * purchase handler.
 */
using System.Collections.Generic;
using Shark;

// 零元购: 领取返还 (result 0 成功)
public class GC_LingYuanGouGetReward_Handler
{
	public static void Execute(object msg)
	{
		GC_LingYuanGouGetReward_Ret vMsg = msg as GC_LingYuanGouGetReward_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.result != 0)
		{
			return;
		}
		SMDLingYuanGou data = GameManager.gameManager.PlayerDataPool.LingYuanGouData.Find(a => a.Id == vMsg.id);
		// An unknown id leaves the list unchanged, but the event below still fires, so listeners
		// refresh anyway.
		if (data != null)
		{
			data.state = 1;
		}
		CEventManager.Instance.FireEvent<int>(EEventType.Event_PurchaseAndRestitut, vMsg.id);
	}
}
