/*
 * Syncs the WanGu activity's mission data and prop data, each only when the message carries it,
 * then fires the step-mission list event and all three red-dot events.
 */
using System.Collections.Generic;
using Shark;

// 万古奇宝: 活动数据 (任务与道具等级), 回复 CG_UpdateWanGuData
public class GC_UpdateWanGuDataHandler
{
	public static void Execute(object msg)
	{
		GC_UpdateWanGuData vMsg = msg as GC_UpdateWanGuData;
		if (vMsg == null)
		{
			return;
		}
		AcWGQiBaoDataList data = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList;
		if (vMsg.vMissionData != null)
		{
			data.SyncAcQBMissionDataList(vMsg.vMissionData);
		}
		if (vMsg.vPropData != null)
		{
			data.SyncAcQBLevelAwData(vMsg.vPropData);
		}
		// The -1 argument is passed where the single-mission handlers pass a mission id.
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionAwList, -1);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionRed);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBPropExpRed);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBPropRewardRed);
	}
}
