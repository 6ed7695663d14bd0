// UITipId: static class of constants, written from its uses in 1 file of the tree.
// CHONGJI is the window's UI id (UICommonTitle.Init takes one: UIInfo.ChongJiFanliUI, 3030); YoullPurchaseHighle is only ordered.

namespace Shark
{
	public static class UITipId
	{
		public const int CHONGJI = 3030;
		public const int YoullPurchaseHighle = 1;
	}
}
