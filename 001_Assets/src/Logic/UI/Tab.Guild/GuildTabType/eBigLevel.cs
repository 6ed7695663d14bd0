// eBigLevel: enum, written from its uses in 17 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum eBigLevel
	{
		_Eb_01_Chu = 0,
		BlPigSword = 1,
		C = 2,
		Level1 = 3,
		Level_1 = 4,
	}
}
