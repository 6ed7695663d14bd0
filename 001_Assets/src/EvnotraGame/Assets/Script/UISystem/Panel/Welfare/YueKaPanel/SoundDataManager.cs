// SoundDataManager: static class of constants, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class SoundDataManager
	{
		public const int BUTTON_UI = 0;
		public const int MISSION_OPEN = 1;
		public const int TABBTN = 2;
	}
}
