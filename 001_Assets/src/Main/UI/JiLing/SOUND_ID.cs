// SOUND_ID: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class SOUND_ID
	{
		public const int SOUND_UI_JL_DECOMPOSE = 0;
		public const int SOUND_UI_TM_DECOMPOSE = 1;
	}
}
