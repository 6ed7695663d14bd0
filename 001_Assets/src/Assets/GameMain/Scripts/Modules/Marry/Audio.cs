// Audio: static class of constants and nested types, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class Audio
	{
		public enum UISoundEnum
		{
			BTN_CLOSE = 0,
			BTN_HELP = 1,
			BTN_OTHER = 2,
		}
	}
}
