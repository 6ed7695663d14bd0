using Shark;

// 万古奇宝: 领取等级奖励; nType 1 一键领取, 2 领取 nLevelRewardId 档
public class CG_UpdateWanGuPropRewardHandler
{
	public static void Execute(int nType, int nLevelRewardId = 0)
	{
		CG_UpdateWanGuPropReward msg = new CG_UpdateWanGuPropReward();
		msg.nType = nType;
		msg.nLevelRewardId = nLevelRewardId;
		NetworkSystem.Instance.SendMessage(msg);
	}
}
