// SheetSound: static class of constants and nested types, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public static class SheetSound
	{
		public enum Sound
		{
			UI_Friend_Close_Btn = 0,
			UI_FriendNew_Click = 1,
		}
	}
}
