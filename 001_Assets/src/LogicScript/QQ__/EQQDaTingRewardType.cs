// EQQDaTingRewardType: enum, written from its uses in 1 file of the tree.
// The QQ hall's tabs fix the values (QQDaTingUI.TabType, compared with FB_QQDaTingReward.Type): 1 new-hand, 2 daily, 3 level.

namespace Shark
{
	public enum EQQDaTingRewardType
	{
		Normal = 1,
		Day = 2,
		Week = 3,
	}
}
