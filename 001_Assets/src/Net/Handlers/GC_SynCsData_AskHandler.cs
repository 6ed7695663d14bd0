/*
 * Stores the dungeon end time and, unless only the time is synced, the stage and a fresh copy of
 * the params. It then fires the sync event.
 */
using System.Collections.Generic;
using Shark;

// 副本: 结束时间/阶段/参数同步
public class GC_SynCsData_AskHandler
{
	public static void Execute(object msg)
	{
		GC_SynCsData_Ask vMsg = msg as GC_SynCsData_Ask;
		if (vMsg == null)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		// The L literal makes the multiplication long, so a large CsEndTime cannot overflow int.
		// For example, 5 becomes 50000.
		pool.CurCopySceneEndTime = vMsg.CsEndTime * 10000L;
		if (!vMsg.IsOnlySynTime)
		{
			pool.CopySceneStage = vMsg.CopySceneStage;
			pool.CopySceneParam.Clear();
			pool.CopySceneParam.AddRange(vMsg.CopySceneParam);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_OfflineCompetitionSyncData);
	}
}
