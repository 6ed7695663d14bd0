// WanGuMissionUnitStatus: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum WanGuMissionUnitStatus
	{
		WGMUS_FINISHED_AWARDED = 0,
		WGMUS_FINISHED_NOT_AWARD = 1,
		WGMUS_NOT_FINISHED = 2,
	}
}
