// enReasonId: enum, written from its uses in 1 file of the tree.
// The MaiDian number the LongHun window sends (EMaiDianType: GuiZeLingYu 601, StarSoul 602).

namespace Shark
{
	public enum enReasonId
	{
		LongHun = 605, // the MaiDian number GC_MaiDianSuit_RetHandler answers LongHun under (case 605)
	}
}
