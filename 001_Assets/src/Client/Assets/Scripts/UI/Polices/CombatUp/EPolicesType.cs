// EPolicesType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EPolicesType
	{
		COMBAT_UP_ALLIANCE = 0,
		COMBAT_UP_COUNTRY = 1,
		COMBAT_UP_KINGDOM = 2,
		COMBAT_UP_REALM = 3,
		COMBAT_UP_STRENGTHEN = 4,
	}
}
