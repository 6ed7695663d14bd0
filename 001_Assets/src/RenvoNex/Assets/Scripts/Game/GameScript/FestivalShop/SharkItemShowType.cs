// SharkItemShowType: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class SharkItemShowType
	{
		public const int SIST_ShopItem = 0;
		public const int SIST_SingleItemTip = 1;
	}
}
