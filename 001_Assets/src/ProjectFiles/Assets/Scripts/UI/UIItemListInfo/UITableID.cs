// UITableID: static class of constants and nested types, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class UITableID
	{
		public static class TableID
		{
			public const int TABLE_KAIFUPAIHANG_SHOWTYPE = 0;
			public const int TABLE_LIMITBAG_SHOWTYPE = 1;
		}
	}
}
