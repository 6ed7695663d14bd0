// UIDefine: static class of constants, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class UIDefine
	{
		public const int POPTIPFORACTIVITY = 0;
		public const int UI_PICTURE_PUZZLE_ID = 1;
		public const int UI_SFX_ID_BUTTON_CLICK = 2;
	}
}
