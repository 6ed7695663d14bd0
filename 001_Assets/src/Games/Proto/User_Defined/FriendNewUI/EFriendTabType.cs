// EFriendTabType: enum, written from its uses in 1 file of the tree.
// FriendPanel's tabs: 0 friends, 1 mail, 2 marriage (its comments; InitPageOfCommond loads page n + 1).

namespace Games.GlobeDefine
{
	public enum EFriendTabType
	{
		FriendTab = 0,
		EmailTab = 1,
		MarryTab = 2,
	}
}
