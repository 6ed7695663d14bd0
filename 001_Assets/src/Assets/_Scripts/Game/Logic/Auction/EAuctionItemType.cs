// EAuctionItemType: enum, written from its uses in 15 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EAuctionItemType
	{
		None = 0,
		AUCTION_ITEM_TYPE_BENYUAN = 1,
		AUCTION_ITEM_TYPE_ITEM = 2,
		AUCTION_ITEM_TYPE_JYUAN = 3,
		BenYuan = 4,
		Com = 5,
		E_BenYuan = 6,
		E_Common = 7,
		E_JieYuan = 8,
		EAIT_AUCTION = 9,
		EAIT_BenYuan = 10,
		EAIT_Diamond = 11,
		EAIT_JieYuan = 12,
		EAIT_Normal = 13,
		EAuction_BenYuan = 14,
		EAuctionItemType_ActiveItem = 15,
		EAuctionItemType_Benyuan = 16,
		EAuctionItemType_Equip = 17,
		EAuctionItemType_GodItem = 18,
		EAuctionItemType_Item = 19,
		EAuctionItemType_Jieyuan = 20,
		EAuctionItemType_MyStall = 21,
		EquipAuction = 22,
		ItemType_物品类型 = 23,
		JiBu = 24,
		JIEYUAN = 25,
		JieYuan = 26,
	}
}
