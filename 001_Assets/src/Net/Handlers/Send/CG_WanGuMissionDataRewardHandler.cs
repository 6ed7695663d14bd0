/*
 * Sends a claim request for the WanGu mission reward with the id nMissionRewardId.
 */
using Shark;

// 万古奇宝: 领取任务 nMissionRewardId 的奖励
public class CG_WanGuMissionDataRewardHandler
{
	public static void Execute(int nMissionRewardId)
	{
		CG_WanGuMissionDataReward msg = new CG_WanGuMissionDataReward();
		msg.nMissionRewardId = nMissionRewardId;
		NetworkSystem.Instance.SendMessage(msg);
	}
}
