// UIName: enum, written from its uses in 8 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum UIName
	{
		BossTipWindow = 0,
		DecomposeSelectPanel = 1,
		SelectGiftPanel = 2,
	}
}
