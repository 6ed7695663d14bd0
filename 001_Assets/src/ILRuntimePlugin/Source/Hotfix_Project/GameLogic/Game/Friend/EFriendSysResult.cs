// EFriendSysResult: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFriendSysResult
	{
		EFSR_Auction_CommonItem = 0,
		EFSR_Auction_Manual = 1,
		EFSR_Auction_Rare = 2,
		EFSR_Auction_Review = 3,
		EFSR_Auction_SoldOut = 4,
		EFSR_ChangeName_Guild = 5,
		EFSR_Guild_JoinTip = 6,
		EFSR_OFFLINE_EXP = 7,
		EFSR_ONLINE = 8,
		EFSR_ONLINE_EXP = 9,
		EFSR_OUTLINE = 10,
		EFSR_RECEITEM = 11,
		EFSR_RECGIFT = 12,
		EFSR_SENDITEM = 13,
		EFSR_ADDFRIEND = 14,
		EFSR_OTHERADDFRIEND = 15,
		EFSR_ChangeName_Friend = 16,
	}
}
