/*
 * Handles a WanGu level-reward result: only nType 2 marks the nLevelRewardId entry in the pooled
 * data, but both events fire for every nType.
 */
using System.Collections.Generic;
using Shark;

// 万古奇宝: 等级奖励领取结果; nType 1 解锁高级奖励, 2 领取 nLevelRewardId 档
public class GC_UpdateWanGuPropRewardHandler
{
	public static void Execute(object msg)
	{
		GC_UpdateWanGuPropReward vMsg = msg as GC_UpdateWanGuPropReward;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.nType == 2)
		{
			GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.SyncAcQBLevelAwDataItem(vMsg.nLevelRewardId);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBPropReward, vMsg.nType);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateAcQBPropRewardRed);
	}
}
