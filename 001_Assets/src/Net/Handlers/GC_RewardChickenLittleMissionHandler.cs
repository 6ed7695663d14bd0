/*
 * Overwrites the stored mission data with the reply's data and fires the mission event with that
 * same object, as the open handler does.
 */
using System.Collections.Generic;
using Shark;

// 小鸡快跑: 领取任务奖励后的数据
public class GC_RewardChickenLittleMissionHandler
{
	public static void Execute(object msg)
	{
		GC_RewardChickenLittleMission vMsg = msg as GC_RewardChickenLittleMission;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ChickenLittleMissionData = vMsg.ChickenLittleMissionData;
		CEventManager.Instance.FireEvent(EEventType.Event_GetChickenLittleMissionReward, vMsg.ChickenLittleMissionData);
	}
}
