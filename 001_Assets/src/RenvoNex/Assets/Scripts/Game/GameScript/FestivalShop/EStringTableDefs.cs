// EStringTableDefs: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EStringTableDefs
	{
		public const int emCountLimit_SillBackpackSellItemNum = 0;
		public const int emPartner_RandomCard_ItemEnough = 1;
	}
}
