// EOppoRewardType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EOppoRewardType
	{
		EORT_DailySign = 0,
		EORT_DailyStartGame = 1,
		EORT_WeeklyVip = 2,
	}
}
