// ShopErrorCode: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ShopErrorCode
	{
		SHOPERRORCODE_BUY_BINDGOLD_FIRST = 0,
		SHOPERRORCODE_GOLD_NOT_ENOUGH = 1,
		SHOPERRORCODE_NOT_SELL_ITEM = 2,
	}
}
