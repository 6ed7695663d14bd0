// SystemSoundType: static class of constants, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class SystemSoundType
	{
		public const int Button_Common_Close = 0;
		public const int Button_Common_Open = 1;
		public const int ButtonClick = 2;
		public const int CuiShenStone = 3;
	}
}
