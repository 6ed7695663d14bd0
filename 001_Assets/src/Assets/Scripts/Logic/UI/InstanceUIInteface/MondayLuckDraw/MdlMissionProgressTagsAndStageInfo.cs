// MdlMissionProgressTagsAndStageInfo: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum MdlMissionProgressTagsAndStageInfo
	{
		EMissionStage1 = 0,
		EMissionStage2 = 1,
		EMissionStage3 = 2,
		EMissionStageGroupCount = 3,
	}
}
