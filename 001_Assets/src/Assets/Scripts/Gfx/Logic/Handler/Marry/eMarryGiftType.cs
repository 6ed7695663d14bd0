// eMarryGiftType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum eMarryGiftType
	{
		eMarryGift_PairBuy = 0,
		eMarryGift_PairSign = 1,
		eMarryGift_PartnerBuy = 2,
		eMarryGift_PartnerSign = 3,
		eMarryGift_SelfBuy = 4,
		eMarryGift_SelfSign = 5,
	}
}
