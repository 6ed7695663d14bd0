// ESceneCamp: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ESceneCamp
	{
		eSCAMP_NONE = 0,
		ESC_BLUE = 1,
		ESC_RED = 2,
		ESC_YELLOW = 3,
		eSCAMP_BLUE = 4,
		eSCAMP_RED = 5,
		eSCAMP_YELLOW = 6,
		// the ShenYu camps' ranking (TopLeftItem): the indexes GC_ShenYuDataRetHandler gives its camps (1 red, 2 blue, 3 yellow)
		SSC_Blue = 2,
		SSC_Red = 1,
		SSC_Yellow = 3,
	}
}
