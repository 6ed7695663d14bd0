// EAuctionItemType: enum, written from its uses in 15 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest), but the names one item kind
// takes in different files share its number: an item (AUCTION_ITEM_TYPE_ITEM, EAIT_AUCTION, EAuctionItemType_Item,
// ItemType_物品类型) and a common lot (JiBu, EAIT_Normal).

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
		EAIT_AUCTION = 2,
		EAIT_BenYuan = 10,
		EAIT_Diamond = 11,
		EAIT_JieYuan = 12,
		EAIT_Normal = 13,
		EAuction_BenYuan = 14,
		EAuctionItemType_ActiveItem = 15,
		EAuctionItemType_Benyuan = 16,
		EAuctionItemType_Equip = 17,
		EAuctionItemType_GodItem = 18,
		EAuctionItemType_Item = 2,
		EAuctionItemType_Jieyuan = 20,
		EAuctionItemType_MyStall = 21,
		EquipAuction = 22,
		ItemType_物品类型 = 2,
		JiBu = 13,
		JIEYUAN = 25,
		JieYuan = 26,
	}
}
