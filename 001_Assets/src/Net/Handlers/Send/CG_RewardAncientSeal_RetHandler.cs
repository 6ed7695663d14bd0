using Shark;

// 上古封印寻宝: 领取 nRewardId 档位的奖励, nPoint 为寻宝点
public class CG_RewardAncientSeal_RetHandler
{
	public static void Execute(int nRewardId, int nPoint)
	{
		CG_RewardAncientSeal msg = new CG_RewardAncientSeal();
		msg.RewardLevel = nRewardId;
		msg.RewardPoint = nPoint;
		NetworkSystem.Instance.SendMessage(msg);
	}
}
