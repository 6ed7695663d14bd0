// EGuaJiGameSetType: enum, written from its uses in 5 files of the tree.
// The idle-combat settings are bits of one value (GameManager.IsGuaJiOpen); CombatSetLogic.UpdateGuaJiSet fixes the
// bit of each setting its panel shows (1..5 the drop colours, 6 auto-buy, 7 auto-sell, 8 auto-devour, 9 auto-relive,
// as InitAutoDropItem/InitAutoBuy/... pair them); the others take bits clear of them.

namespace Shark
{
	public enum EGuaJiGameSetType
	{
		DropMoreColor = 1,
		DropHugeColor = 2,
		DropWordColor = 3,
		DropExtrColor = 4,
		DropOther = 5,
		AutoBuyDrug = 6,
		AutoSellItem = 7,
		AutoUseTunShi = 8,
		AutoRelive = 9,
		EGJGST_DaGuai = 10,
		GuajiGameAutoRelive = 11,
		GuaJiScvae = 12,
	}
}
