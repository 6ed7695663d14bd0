// EMission_Type: enum, written from its uses in 6 files of the tree.
// FB_MissionBase.MissionType is one numbering: 0 the main line (MissionShortCut takes MissionType 0 as the main mission),
// 1 a branch (MissionManager.EShark_MissionType); the other members are only ordered.

namespace Shark
{
	public enum EMission_Type
	{
		Branch = 1,
		Copy = 12,
		E_MISSION = 0,
		EMission_Main = 3,
		EMission_Type_Main = 4,
		EMT_FAMILY = 5,
		EMT_MAIN = 6,
		EMT_MAINSUIT = 7,
		EMT_NPC = 8,
		EMT_TEAMCOPY = 9,
		EMT_TransferFlow = 10,
		Normal = 0,
	}
}
