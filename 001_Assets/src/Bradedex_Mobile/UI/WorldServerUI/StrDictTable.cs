// StrDictTable: static class of constants and nested types, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public static class StrDictTable
	{
		public enum E_StrId
		{
			CAN_NOT_THIS_SCENE = 0,
			ENTER_NEED_LEVEL = 1,
			OUT_CROSS_WORLD_NO = 2,
			// WorldServerUIControlcs's title (UICommonTitle.Init): the window's own id, 385, as every window's title
			XIANMO_OPEN_TIME_STR = 385,
		}
	}
}
