// EResUI: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EResUI
	{
		public const int FUNCTION_PREVIEW = 0;
		public const int ShenZhuangEquipDecompose = 1;
	}
}
