// GameDefines: static class of constants, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class GameDefines
	{
		public const int BagMaxUnlock = 0;
		// highest blessing level: ExpBlessing sets it from the FB_LevelSealAttr rows once the table is read
		public static int BlessingMax = 1;
	}
}
