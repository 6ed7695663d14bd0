// ERuneID: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ERuneID
	{
		SpecialRune1 = 0,
		SpecialRune2 = 1,
	}
}
