// ETimeActivityReqType: enum, written from its uses in 1 file of the tree.
// Buy is 1, as the other festival pages write their claims and buys (refresh is 2, RandomShopLogic).

namespace Shark
{
	public enum ETimeActivityReqType
	{
		Buy = 1,
	}
}
