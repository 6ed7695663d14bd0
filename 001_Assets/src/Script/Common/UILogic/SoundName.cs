// SoundName: static class of constants, written from its uses in 6 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class SoundName
	{
		public const int SOUNE_NAME_BUTTON02 = 0;
		public const int SOUNE_NAME_COMMON_CLOSEBTN = 1;
		public const int UI_ButtonClick = 2;
		public const int UIClose = 3;
		public const int UIEnter = 4;
		public const int UITouch = 5;
	}
}
