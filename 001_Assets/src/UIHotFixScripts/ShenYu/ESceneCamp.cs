// ESceneCamp: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// SSC_*: the camps as GC_ShenYuDataRetHandler numbers them (CampData.Index: red 1, blue 2, yellow 3) for ShenYu's camp list.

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
		SSC_Blue = 2,
		SSC_Red = 1,
		SSC_Yellow = 3,
	}
}
