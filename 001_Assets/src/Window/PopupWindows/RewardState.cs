// RewardState: enum of the reward kinds that DrawSelectItemLogic shows (MondayLuckDrawSelectItemPanel.RewardState is another enum).
// No value is fixed by the code: the members are only ordered (NONE first, then by name).

namespace Shark
{
	public enum RewardState
	{
		NONE = 0,
		FASHION = 1,
		ITEM = 2,
		UNREAL = 3,
	}
}
