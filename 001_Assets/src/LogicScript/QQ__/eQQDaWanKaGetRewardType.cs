// eQQDaWanKaGetRewardType: enum, written from its uses in 1 file of the tree.
// The big-card gift cells fix the values (QQDaWanKaRewardItem.InitBtnActives): 0 not yet, 1 can be taken, 2 taken.

namespace Shark
{
	public enum eQQDaWanKaGetRewardType
	{
		UnGet = 0,
		CanGet = 1,
		AlreadyGet = 2,
	}
}
