// EUIPanel: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EUIPanel
	{
		public const int U_BossShut = 0;
		public const int U_TakePohonoPanel = 1;
	}
}
