// EItemUseLogicId: enum, written from its uses in 2 files of the tree.
// UseAvatar 20: the avatar items' logic id, as GCAddItemHandler, JieYuanShopUI and ShopJiFenPanel read it (形象).
// The other members are only ordered (as their names suggest).

namespace Shark
{
	public enum EItemUseLogicId
	{
		AddHp = 0,
		CreateBuff = 1,
		DelPkValue = 2,
		EItemUseLogicId_StarSoul = 3,
		Event = 4,
		OpenBagGift = 5,
		OpenDiamondResGift = 6,
		OpenRuneBox = 7,
		SetSect = 8,
		SkinMount = 9,
		UseAvatar = 20,
		UseEmotion = 11,
		UseFlower = 12,
		UseTeleToEvent = 13,
		UseWing = 14,
	}
}
