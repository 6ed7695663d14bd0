// GameDefine_Time: static class of constants, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public static class GameDefine_Time
	{
		// ServerTimeHelper's milliseconds to DateTime ticks (new DateTime(ms * 10000), as ActivityUtils reads the server time)
		public const int TIMESPAN_TICK = 10000;
	}
}
