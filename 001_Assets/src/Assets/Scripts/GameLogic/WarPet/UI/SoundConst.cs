// SoundConst: static class of constants, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class SoundConst
	{
		public const int ButtonClickSound = 0;
		public const int OpenUISound = 1;
		public const int SOUND_BTN_1 = 2;
		public const int SOUND_BTN_2 = 3;
		public const int WarPetDecompose = 4;
	}
}
