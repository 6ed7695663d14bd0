// MondayLuckDrawRewardType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum MondayLuckDrawRewardType
	{
		Epic = 0,
		Trophy = 1,
		Wing = 2,
	}
}
