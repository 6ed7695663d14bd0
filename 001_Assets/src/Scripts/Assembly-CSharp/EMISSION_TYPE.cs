// EMISSION_TYPE: enum, written from its uses in 1 file of the tree.
// FB_MissionBase.MissionType is one numbering: 0 the main line (MissionShortCut takes MissionType 0 as the main mission),
// 1 a branch (MissionManager.EShark_MissionType); the other members are only ordered.

namespace Shark
{
	public enum EMISSION_TYPE
	{
		E_MISSION_BRANCH = 1,
		E_MISSION_HERO = 2,
		E_MISSION_MAIN = 0,
	}
}
