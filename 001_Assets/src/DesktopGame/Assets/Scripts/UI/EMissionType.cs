// EMissionType: enum, written from its uses in 2 files of the tree.
// FB_MissionBase.MissionType is one numbering: 0 the main line (MissionShortCut takes MissionType 0 as the main mission),
// 1 a branch (MissionManager.EShark_MissionType); the other members are only ordered.

namespace Shark
{
	public enum EMissionType
	{
		Branch = 1,
		Daily = 2,
		Sectinon = 3,
	}
}
