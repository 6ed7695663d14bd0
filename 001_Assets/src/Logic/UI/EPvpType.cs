// EPvpType: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EPvpType
	{
		PT_None = 0,
		EPVP_THREE_ENEMY = 1,
		EPVP_THREE_OVER_LIVE = 2,
		PNone = 3,
		PT_CASUALITIES_PROTECT = 4,
		PT_KING = 5,
		PT_MARTIAL = 6,
		EPVP_THREE_FRIEND = 7,
	}
}
