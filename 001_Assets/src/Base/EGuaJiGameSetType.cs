// EGuaJiGameSetType: enum, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EGuaJiGameSetType
	{
		AutoBuyDrug = 0,
		AutoRelive = 1,
		AutoSellItem = 2,
		AutoUseTunShi = 3,
		DropExtrColor = 4,
		DropHugeColor = 5,
		DropMoreColor = 6,
		DropOther = 7,
		DropWordColor = 8,
		EGJGST_DaGuai = 9,
		GuajiGameAutoRelive = 10,
		GuaJiScvae = 11,
	}
}
