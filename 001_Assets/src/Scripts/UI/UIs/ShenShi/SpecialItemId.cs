// SpecialItemId: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SpecialItemId
	{
		EndlessCubage = 0,
		FindAward1 = 1,
		Normal_ShenShiResetItem = 2,
	}
}
