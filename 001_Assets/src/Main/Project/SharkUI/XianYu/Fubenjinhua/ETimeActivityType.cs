// ETimeActivityType: enum, written from its uses in 1 file of the tree.
// The random shop's buy (RandomShopItem) goes to the activity its refresh (RandomShopLogic) writes: 15.

namespace Shark
{
	public enum ETimeActivityType
	{
		ActivityType_CouponStore = 15,
	}
}
