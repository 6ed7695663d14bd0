// SheetSystem: static class of constants and nested types, written from its uses in 1 file of the tree.
// FriendSys is the friend window's title id: UIInfo.FriendNewUI (158), so that its close button closes it.

namespace Games.GlobeDefine
{
	public static class SheetSystem
	{
		public enum Systems
		{
			FriendSys = 158,
		}
	}
}
