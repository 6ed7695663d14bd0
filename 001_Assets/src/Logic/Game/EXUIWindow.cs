// EXUIWindow: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class EXUIWindow
	{
		public const int PaintBuyMessage = UIInfo.PaintBuyMessage;
		public const int PaintRewardPreview = UIInfo.PaintRewardPreview;
		public const int PaintShowPanel = UIInfo.PaintShowPanel; // the number GC_GetPaintingReward opens it by
	}
}
