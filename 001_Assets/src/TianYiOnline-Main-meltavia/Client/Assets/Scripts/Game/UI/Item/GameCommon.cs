// GameCommon: static class of constants and nested types, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Foundation
{
	public static class GameCommon
	{
		public enum MoneyType
		{
			Diamond = 0,
		}
	}
}
