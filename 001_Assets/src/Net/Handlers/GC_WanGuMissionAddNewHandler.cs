/*
 * Marks one WanGu step mission as CanGet with its new progress, then refreshes that mission's list
 * entry and the step-mission red dot.
 */
using System.Collections.Generic;
using Shark;

// 万古奇宝: 长阶任务进度变化, 达成后可领取
public class GC_WanGuMissionAddNewHandler
{
	public static void Execute(object msg)
	{
		GC_WanGuMissionAddNew vMsg = msg as GC_WanGuMissionAddNew;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SyncAcQBMissionDataItem(vMsg.nMissionRewardId, EAcWGQiBaoAwType.CanGet, vMsg.nProgress);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionAwList, vMsg.nMissionRewardId);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBStepMissionRed);
	}
}
