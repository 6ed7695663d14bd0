/*
 * Result 2, 0 and 1 each show their own tip, and any other code shows nothing. On Result 1, each
 * reward flagged 1 in the reply is stored as 2. It is then announced through
 * Event_SetPvpRewardState, with slot 0 for the first-win reward and slot 1 for the five-battle
 * reward.
 */
using UnityEngine;

internal class GC_GetPvpReward_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_GetPvpReward gcInfo = msg as Shark.GC_GetPvpReward;
		if (gcInfo == null)
		{
			return;
		}
		if (gcInfo.Result == 2)
		{
			MessageTipManager.ShowTips(2003067, new object[0]);
			return;
		}
		if (gcInfo.Result == 0)
		{
			MessageTipManager.ShowTips(2003068, new object[0]);
			return;
		}
		if (gcInfo.Result == 1)
		{
			MessageTipManager.ShowTips(2003069, new object[0]);
			if (gcInfo.FirstWinReward == 1)
			{
				GameManager.gameManager.PlayerDataPool.PvPContestData.FirstWinReward = 2;
				CEventManager.Instance.FireEvent<int, int>(EEventType.Event_SetPvpRewardState, 0, 2, null);
			}
			if (gcInfo.FiveBattleReward == 1)
			{
				GameManager.gameManager.PlayerDataPool.PvPContestData.FiveBattleReward = 2;
				CEventManager.Instance.FireEvent<int, int>(EEventType.Event_SetPvpRewardState, 1, 2, null);
			}
		}
	}
}
