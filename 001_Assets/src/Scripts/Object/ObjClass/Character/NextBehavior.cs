// NextBehavior: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum NextBehavior
	{
		NONE = 0,
		MOVE = 1,
		SKILL = 2,
		SWITCH = 3,
	}
}
