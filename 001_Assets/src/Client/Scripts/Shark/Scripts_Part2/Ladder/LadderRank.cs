// LadderRank: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum LadderRank
	{
		LADDERRANK_A = 0,
		LADDERRANK_B = 1,
		LADDERRANK_C = 2,
		LADDERRANK_D = 3,
		LADDERRANK_E = 4,
		LADDERRANK_F = 5,
	}
}
