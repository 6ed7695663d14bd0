// ActivityDrawAction: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ActivityDrawAction
	{
		Ask = 0,
		Draw = 1,
		GetReward = 2,
		Refresh = 3,
		Replace = 4,
	}
}
