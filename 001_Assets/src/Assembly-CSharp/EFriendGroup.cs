// EFriendGroup: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFriendGroup
	{
		EFG_NONE = 0,
		Black = 1,
		EFG_BLACK_NAME = 2,
		t1 = 3,
	}
}
