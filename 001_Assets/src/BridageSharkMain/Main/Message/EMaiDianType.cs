// EMaiDianType: enum, written from its uses in 1 file of the tree.
// The MaiDian numbers the windows send and the server answers with (GC_MaiDianSuit_RetHandler; LongHun is its case 605).

namespace Shark
{
	public enum EMaiDianType
	{
		MaiDian_GuiZeLingYu = 601, // GuiZeLingYuUI sends MaiDian 601
		MaiDian_StarSoul = 602, // MaiDianStarSoulChuZhanTipItem sends MaiDian 602
	}
}
