// eLadder_RankType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum eLadder_RankType
	{
		eLadder_rank_dy = 0,
	}
}
