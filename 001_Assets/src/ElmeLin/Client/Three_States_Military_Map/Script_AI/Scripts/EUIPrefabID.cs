// EUIPrefabID: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EUIPrefabID
	{
		public const int PanelSpecialFitting = 0;
		public const int TipAcRedBag = 1;
		public const int WorldMap = 2;
	}
}
