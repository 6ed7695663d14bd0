// eWingBigLevel: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum eWingBigLevel
	{
		WING_BIG_LEVEL_0 = 0,
		WING_BIG_LEVEL_1 = 1,
		WingBigLevel_1 = 2,
	}
}
