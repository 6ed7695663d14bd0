// StrDictTable: static class of constants and nested types, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public static class StrDictTable
	{
		public enum E_StrId
		{
			CAN_NOT_THIS_SCENE = 0,
			// the cross-server tips beside 99244/99245 (the dictionary's rows 1 and 2 are the attributes 1 and 2's names, which
			// OtherPlayerPropertyUILogic reads)
			ENTER_NEED_LEVEL = 99246,
			OUT_CROSS_WORLD_NO = 99247,
			// WorldServerUIControlcs's title (UICommonTitle.Init): the window's own id, 385, as every window's title
			XIANMO_OPEN_TIME_STR = 385,
		}
	}
}
