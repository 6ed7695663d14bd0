// EUISound: static class of constants, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EUISound
	{
		public const int Button1 = 0;
		public const int Button2 = 1;
		public const int RUNE_COMPOSE_SUCCEED = 2;
		public const int ST_ButtonClick = 3;
	}
}
