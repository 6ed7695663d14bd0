/*
 * Overwrites the pooled BrawlCSData with the server's scores, stages and exp, then fires the
 * reward-state event.
 */
using System.Collections.Generic;
using Shark;

// 乱斗副本: 积分与阶段同步
public class GC_SyncBrawlCSDataHandler
{
	public static void Execute(object msg)
	{
		GC_SyncBrawlCSData vMsg = msg as GC_SyncBrawlCSData;
		if (vMsg == null)
		{
			return;
		}
		BrawlCSData data = GameManager.gameManager.PlayerDataPool.BrawlCSData;
		data.PlayerKillScore = vMsg.PlayerKillScore;
		data.MonsterKillScore = vMsg.MosnterKillScore;
		data.CurStage = vMsg.CurStage;
		data.TotalStage = vMsg.TotalStage;
		data.CurScore = vMsg.CurScore;
		data.TotalScore = vMsg.TotalScore;
		data.Exp = vMsg.Exp;
		// Sends true only once CurScore reaches TotalScore: 80 of 100 gives false, 100 of 100
		// gives true.
		CEventManager.Instance.FireEvent(EEventType.Event_RefreshBrawlRewardState, data.CurScore >= data.TotalScore);
	}
}
