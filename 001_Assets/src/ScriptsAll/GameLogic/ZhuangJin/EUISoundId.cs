// EUISoundId: static class of constants, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EUISoundId
	{
		public const int CLICK = 0;
		public const int Onclick = 1;
		public const int SYS_BTN_CLICK = 2;
	}
}
