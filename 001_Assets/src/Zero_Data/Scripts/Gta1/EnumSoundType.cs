// EnumSoundType: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EnumSoundType
	{
		public const int Button = 0;
		public const int EnumSoundType_UIActionClick = 1;
		public const int EnumSoundType_WingFly = 2;
		public const int OpenClose = 3;
	}
}
