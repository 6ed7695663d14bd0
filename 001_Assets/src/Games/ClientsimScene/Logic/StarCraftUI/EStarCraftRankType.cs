// EStarCraftRankType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EStarCraftRankType
	{
		EStarCraftRankType_Personal = 0,
		EStarCraftRankType_Racing = 1,
		EStarCraftRankType_XingTu = 2,
	}
}
