// EHunGeType: enum, written from its uses in 1 file of the tree.
// HunGeType_MaxCount: the fourth change's twelve soul grids (ChangeJobLogic and UpAndRedPointManager count 12 of them).

namespace Shark
{
	public enum EHunGeType
	{
		HunGeType_MaxCount = 12,
	}
}
