// ReputationState: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// Neutral and Friend added (next in order): Reputation answers all three.

namespace Shark
{
	public enum ReputationState
	{
		Enemy = 0,
		Neutral = 1,
		Friend = 2,
	}
}
