/*
 * Passes the current and practice integral to ZhanJiaData.SynchronizeIntegral, then fires the
 * armour training main-view update event.
 */
using System.Collections.Generic;
using Shark;

// 战甲: 积分同步
public class GC_ZhanJiaSysIntegralHandler
{
	public static void Execute(object msg)
	{
		GC_ZhanJiaSysIntegral vMsg = msg as GC_ZhanJiaSysIntegral;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ZhanJiaData.SynchronizeIntegral(vMsg.CurrIntegral, vMsg.PracticeIntegral);
		CEventManager.Instance.FireEvent(EEventType.Event_ZhanJiaTrainUpdateMain);
	}
}
