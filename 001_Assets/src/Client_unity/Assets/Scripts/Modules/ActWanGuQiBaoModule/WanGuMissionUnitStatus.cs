// WanGuMissionUnitStatus: enum, written from its uses in 2 files of the tree.
// Numbered as AcWGQiBaoDataList reads a mission's Status: 1 claimable (its red point), 0 not finished (becoming
// claimable adds a chest), 2 taken.

namespace Shark
{
	public enum WanGuMissionUnitStatus
	{
		WGMUS_FINISHED_AWARDED = 2,
		WGMUS_FINISHED_NOT_AWARD = 1,
		WGMUS_NOT_FINISHED = 0,
	}
}
