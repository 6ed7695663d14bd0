// MoneyTypeDefine: static class of constants and nested types, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class MoneyTypeDefine
	{
		public enum EN_MoneyType
		{
			Coin = 0,
			Diamond = 1,
		}
	}
}
