// EQualityType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EQualityType
	{
		EQT_BLUE = 0,
		EQT_Gold = 1,
		EQT_GOLD = 2,
		EQT_GREEN = 3,
		EQT_ORANGE = 4,
		EQT_Purple = 5,
		EQT_Red = 6,
	}
}
