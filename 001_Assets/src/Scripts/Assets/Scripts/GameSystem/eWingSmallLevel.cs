// eWingSmallLevel: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum eWingSmallLevel
	{
		ITEM_WING_LEVEL_0 = 0,
		ITEM_WING_LEVEL_1 = 1,
		ITEM_WING_LEVEL_5 = 2,
		WingSmallLevel_0 = 3,
	}
}
