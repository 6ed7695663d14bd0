// SOUND_UI_ID: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class SOUND_UI_ID
	{
		public const int SOUND_UI_NORMAL_CLICK = 0;
		public const int SOUND_UI_NORMAL_TEN_CLICK = 1;
		public const int SOUND_UI_OPEN = 2;
	}
}
