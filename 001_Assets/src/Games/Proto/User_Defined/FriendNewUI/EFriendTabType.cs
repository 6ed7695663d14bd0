// EFriendTabType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum EFriendTabType
	{
		EmailTab = 0,
		FriendTab = 1,
		MarryTab = 2,
	}
}
