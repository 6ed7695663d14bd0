// ETipStrID: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ETipStrID
	{
		DAY_ALREADY_GET = 0,
		DAY_WILL_GET = 1,
		ETipStrID_YUANBAOINVEST_LOW_LEVEL = 2,
		PlayerShopBuy_str = 3,
		VIP_INVEST_LOW_VIP_NEED_OPEN = 4,
		VIP_INVEST_NEED_OPEN = 5,
		YUEKA_HAS_LEFT = 6,
		YUEKA_MISS = 7,
		ErrorID_YUANBAO_INVEST_END = 8,
	}
}
