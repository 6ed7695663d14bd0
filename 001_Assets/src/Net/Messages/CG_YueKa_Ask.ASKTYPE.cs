namespace Shark
{
	public partial class CG_YueKa_Ask
	{
		// AskType: 1 购买月卡, 2 领取月卡奖励 (YueKaTag), then the merge-server investment asks
		public enum ASKTYPE
		{
			CG_YueKaBuy = 1,
			CG_YueKaReward = 2,
			CG_MergeTouZi = 3,
			CG_MergeTouZiType = 4,
		}
	}
}
