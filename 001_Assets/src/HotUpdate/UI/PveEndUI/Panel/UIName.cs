// UIName: static class of constants, written from its uses in 8 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class UIName
	{
		public const int BossTipWindow = 175; // logic BossShutUILogic
		public const int DecomposeSelectPanel = 3315; // logic ShenZhuangEquipDecomposeLogic (it closes as EResUI.ShenZhuangEquipDecompose)
		public const int SelectGiftPanel = 291; // logic SelectGiftPanel
	}
}
