// OpenFuncType: static class of constants (the code hands its members to int parameters and compares them with ints), written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class OpenFuncType
	{
		public const int MergeEquip = 0;
		public const int OpenWenYuTiShi = 1;
		public const int OpenWenYuTiShi2 = 2;
		public const int OpenWenYuTiShi3 = 3;
	}
}
