// eWingSmallLevel: enum, written from its uses in 3 files of the tree.
// A small level is the count of stars lit (WingPanel lights stars LEVEL_1..LEVEL_5 at index (int)level - 1 and steps to
// the next level by adding 1); WingData.CleanUp's WingSmallLevel_0 is no star.

namespace Shark
{
	public enum eWingSmallLevel
	{
		ITEM_WING_LEVEL_0 = 0,
		ITEM_WING_LEVEL_1 = 1,
		ITEM_WING_LEVEL_5 = 5,
		WingSmallLevel_0 = 0,
	}
}
