// EFriendUpdateOptType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFriendUpdateOptType
	{
		EFUOT_RECENT = 0,
		EFUOT_RECENT_INITIATIVE = 1,
		EFUOT_RECENT_PASSIVE = 2,
		EFUOT_FRIEND = 3,
	}
}
