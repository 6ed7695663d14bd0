// ItemQuality: enum, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ItemQuality
	{
		Blue = 0,
		Green = 1,
		Purple = 2,
		PURPLE = 3,
		QUALITY_CAIBAI = 4,
		QUALITY_CAILAN = 5,
		QUALITY_GOLD = 6,
		Quality_Orange = 7,
		QUALITY_ORANGE = 8,
		QUALITY_PINK = 9,
		Quality_Red = 10,
		QUALITY_RED = 11,
	}
}
