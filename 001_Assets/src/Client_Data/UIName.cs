// UIName: static class of constants (UI ids handed to UIManager.ShowUI/CloseUI as plain ints), written from its uses in 5 files of the tree.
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
