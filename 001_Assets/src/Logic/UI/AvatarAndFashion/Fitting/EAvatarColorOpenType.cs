// EAvatarColorOpenType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EAvatarColorOpenType
	{
		eAC_Level = 0,
		eAC_Mission = 1,
		eAC_Realm = 2,
		eAC_Unlimited = 3,
		EACOT_ADVANCED_LEVEL = 4,
		EACOT_MAIN_UNLOCK = 5,
		EACOT_PLAYER_LEVEL = 6,
	}
}
