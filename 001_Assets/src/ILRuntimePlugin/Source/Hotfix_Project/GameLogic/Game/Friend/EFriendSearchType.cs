// EFriendSearchType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFriendSearchType
	{
		EFSEARCHT_GUID = 0,
		EFSEARCHT_NAME = 1,
		EFSEARCHT_RECOMMEND = 2,
	}
}
