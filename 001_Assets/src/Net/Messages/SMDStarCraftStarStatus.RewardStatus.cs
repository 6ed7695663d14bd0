namespace Shark
{
	public partial class SMDStarCraftStarStatus
	{
		// StarIDRewardStatus values: 1 可领取, 0 已领取 (XingYuTuStarItem)
		public enum RewardStatus
		{
			RewardStatusHaveGot = 0,
			RewardStatusCanGet = 1,
		}
	}
}
