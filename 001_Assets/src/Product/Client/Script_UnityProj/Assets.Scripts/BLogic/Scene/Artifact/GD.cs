// GD: static class of constants and nested types, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class GD
	{
		public static class EResourceDefine
		{
			public const int MUSIC_UI_22001 = 0;
			public const int MUSIC_UI_22002 = 1;
			public const int MUSIC_UI_22003 = 2;
			public const int MUSIC_UI_22020 = 3;
			public const int MUSIC_UI_22021 = 4;
		}
	}
}
