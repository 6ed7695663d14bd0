// EQQDaWanKaRewardType: enum, written from its uses in 1 file of the tree.
// The big-card gift cells fix Normal (FB_QQDaWanKaReward.Type 1 shows the normal title; QQDaWanKaRewardItem.InitItem).

namespace Shark
{
	public enum EQQDaWanKaRewardType
	{
		Normal = 1,
		DayReset = 2,
	}
}
