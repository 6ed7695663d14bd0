// EMISSION_TYPE: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMISSION_TYPE
	{
		E_MISSION_BRANCH = 0,
		E_MISSION_HERO = 1,
		E_MISSION_MAIN = 2,
	}
}
