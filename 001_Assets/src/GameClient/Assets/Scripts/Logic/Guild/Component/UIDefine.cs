// UIDefine: static class of constants, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class UIDefine
	{
		public const int POPTIPFORACTIVITY = UIInfo.PopTipActivity;
		public const int UI_PICTURE_PUZZLE_ID = UIInfo.PicturePuzzleUI;
		public const int UI_SFX_ID_BUTTON_CLICK = 2;
	}
}
