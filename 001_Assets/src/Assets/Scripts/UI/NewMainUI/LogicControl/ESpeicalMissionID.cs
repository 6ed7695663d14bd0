// ESpeicalMissionID: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ESpeicalMissionID
	{
		// the minimap's function preview opens its tip once the role has (or has done) this mission; no code or table
		// numbers it: the main mission the role holds from the start (FB_MissionBase 1, sent on entering)
		ESMID_FuncZhenXi = 1,
	}
}
