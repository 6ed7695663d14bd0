/*
 * Writes the offline competition fields into the shared PlayerDataPool, then fires one event
 * chosen by Action. Action 3 and any unknown Action store only the user data.
 */
using Shark;

// 竞技场 / 离线竞技 (OfflineCompetitionMainUI, 845) 的回复: Action 0 面板数据 (当前排名 Param, 本人数据, 对手, 战绩),
// 1 换一批对手 / 5 前三名 (对手列表), 2 买了挑战次数, 4 领了最高排名奖励 (本人数据); 同时让匹配按钮回到可点状态
public class GC_Arena_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_Arena_Ret vMsg = msg as GC_Arena_Ret;
		if (vMsg == null)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		// UserData is replaced only when the message marks it as present, so Actions that leave it
		// out keep the earlier value.
		if (vMsg.UserDataSpecified)
		{
			pool.OfflineCompetionUserData = vMsg.UserData;
		}
		switch (vMsg.Action)
		{
			case 0:
				// Param is cast to int to give the current rank, so a Param of 12 stores rank 12.
				pool.OfflineCompetionCurRank = (int)vMsg.Param;
				pool.OfflineCompetionRankList = vMsg.RankList;
				pool.OfflineCompetionRecordList = vMsg.RecordList;
				CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionSyncData);
				break;
			case 1:
			case 5:
				// Both actions replace the whole rank list and fire the same event.
				pool.OfflineCompetionRankList = vMsg.RankList;
				CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionTopThreeData);
				break;
			case 2:
				CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionBuyTicketRet);
				break;
			case 4:
				CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionUpdatePanelAfterGetReward);
				break;
		}
		// Runs after the switch for every Action, unknown ones included.
		CEventManager.Instance.FireEvent(EEventType.Event_PvpResetMatchBtn);
	}
}
