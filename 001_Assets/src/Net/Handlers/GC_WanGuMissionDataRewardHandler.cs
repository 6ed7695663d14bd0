/*
 * On a successful claim, marks the WanGu step mission as finished and awarded, then refreshes its
 * list entry and red dot.
 */
using System.Collections.Generic;
using Shark;

// 万古奇宝: 领取长阶任务奖励的结果 (nRetType 0 成功)
public class GC_WanGuMissionDataRewardHandler
{
	public static void Execute(object msg)
	{
		GC_WanGuMissionDataReward vMsg = msg as GC_WanGuMissionDataReward;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.nRetType != 0)
		{
			return;
		}
		WanGuMissionUnitData unit = GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetQBStepMissionDataById(vMsg.nMissionRewardId);
		// An id that is not found in the pooled data changes nothing, but both events still fire.
		if (unit != null)
		{
			unit.Status = (int)WanGuMissionUnitStatus.WGMUS_FINISHED_AWARDED;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionAwList, vMsg.nMissionRewardId);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionRed);
	}
}
