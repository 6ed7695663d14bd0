/*
 * Fires the reward state event for every result, passing true only when Result is 0.
 */
using System.Collections.Generic;
using Shark;

// 乱斗副本: 领奖结果 (Result 0 成功)
public class GC_GetBrawlReward_RetHandler
{
	public static void Execute(object msg)
	{
		GC_GetBrawlReward_Ret vMsg = msg as GC_GetBrawlReward_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_RefreshBrawlRewardState, vMsg.Result == 0);
	}
}
