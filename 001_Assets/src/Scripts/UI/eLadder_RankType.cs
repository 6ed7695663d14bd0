// eLadder_RankType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// eLadder_rank_dy is the player's own ladder data: the type GC_LadderData_Handler opens the ladder window for (the other senders write 1).

namespace Shark
{
	public enum eLadder_RankType
	{
		eLadder_rank_dy = 1,
	}
}
