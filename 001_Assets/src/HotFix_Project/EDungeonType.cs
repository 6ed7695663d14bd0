// EDungeonType: enum, written from its uses in 1 file of the tree.
// COPY_FUBEN is FB_SceneClass's type of a copy scene (1, as the tables' copy scenes have it): no mop-up from inside one.

namespace Shark
{
	public enum EDungeonType
	{
		COPY_FUBEN = 1,
	}
}
