// EUIInfo: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EUIInfo
	{
		public const int NpcDialogUI = 0;
		public const int TakePhoto = 1;
		public const int TeamCopyUI = 2;
		public const int TeamUI = 3;
		public const int UIGoodsDetailsPopUpControl = 4;
	}
}
