// eWingBigLevel: enum, written from its uses in 4 files of the tree.
// A big level is the wing's stage, counted from 1: WingData.CleanUp's WingBigLevel_1 is the first stage, and WingPanel's
// next stage is WING_BIG_LEVEL_1 + (int)level, i.e. level + 1.

namespace Shark
{
	public enum eWingBigLevel
	{
		WING_BIG_LEVEL_0 = 0,
		WING_BIG_LEVEL_1 = 1,
		WingBigLevel_1 = 1,
	}
}
