// EUIInfo: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class EUIInfo
	{
		public const int NpcDialogUI = UIInfo.NpcDialogUI;
		public const int TakePhoto = UIInfo.TakePhoto;
		public const int TeamCopyUI = UIInfo.TeamCopyUI;
		public const int TeamUI = UIInfo.TeamUI;
		public const int UIGoodsDetailsPopUpControl = UIInfo.UIGoodsDetailsPopUpControl;
	}
}
