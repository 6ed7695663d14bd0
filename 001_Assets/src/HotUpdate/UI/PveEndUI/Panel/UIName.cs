// UIName: static class of constants, written from its uses in 8 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class UIName
	{
		public const int BossTipWindow = 0;
		public const int DecomposeSelectPanel = 1;
		public const int SelectGiftPanel = 2;
	}
}
