// SheetSystem: static class of constants and nested types, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public static class SheetSystem
	{
		public enum Systems
		{
			FriendSys = 0,
		}
	}
}
