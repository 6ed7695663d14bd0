// ERuneType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ERuneType
	{
		Common = 0,
		Special1 = 1,
		Special2 = 2,
		SpecialRune1 = 3,
		SpecialRune2 = 4,
		WuHun = 5,
	}
}
