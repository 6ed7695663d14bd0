// EFriendGroup: enum, written from its uses in 2 files of the tree.
// FriendContainer keeps the groups 0 (friends: a friend of group 1-4 is also in 0) and 5 (the black list, IsBlackList).

namespace Shark
{
	public enum EFriendGroup
	{
		EFG_NONE = 0,
		Black = 5,
		EFG_BLACK_NAME = 5,
		t1 = 0,
	}
}
