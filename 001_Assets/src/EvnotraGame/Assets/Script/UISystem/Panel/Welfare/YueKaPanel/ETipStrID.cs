// ETipStrID: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest). They are FB_StrDictionary ids,
// so they take 9310.. (clear of the ids the code names; 0..8 fell on other parts' strings, e.g. 1).

namespace Shark
{
	public enum ETipStrID
	{
		DAY_ALREADY_GET = 9310,
		DAY_WILL_GET = 9311,
		ETipStrID_YUANBAOINVEST_LOW_LEVEL = 9312,
		PlayerShopBuy_str = 9313,
		VIP_INVEST_LOW_VIP_NEED_OPEN = 9314,
		VIP_INVEST_NEED_OPEN = 9315,
		YUEKA_HAS_LEFT = 9316,
		YUEKA_MISS = 9317,
		ErrorID_YUANBAO_INVEST_END = 9318,
	}
}
