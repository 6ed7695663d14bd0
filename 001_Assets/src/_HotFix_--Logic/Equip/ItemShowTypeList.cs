// ItemShowTypeList: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class ItemShowTypeList
	{
		public const int EquipXilian_1 = 0;
		public const int EquipXilian_2 = 1;
		public const int ItemPackage = 2;
		public const int QiLingPackage = 3;
	}
}
