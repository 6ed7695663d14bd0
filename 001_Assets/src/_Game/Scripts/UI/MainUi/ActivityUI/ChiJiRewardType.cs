// ChiJiRewardType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ChiJiRewardType
	{
		Group1 = 0,
		Group2 = 1,
		Group3 = 2,
		Group4 = 3,
	}
}
