// eQQDaTingGetRewardType: enum, written from its uses in 1 file of the tree.
// The QQ hall's gift list fixes the values: 1 can be taken, 2 taken (QQDaTingGiftPanel.GetGiftList), 0 not yet (QQDaTingGiftTag).

namespace Shark
{
	public enum eQQDaTingGetRewardType
	{
		NotGet = 0,
		CanGet = 1,
		AlreadyGet = 2,
	}
}
