// FriendType: static class of constants, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class FriendType
	{
		public const int FRIEND_ZONE = 0;
	}
}
