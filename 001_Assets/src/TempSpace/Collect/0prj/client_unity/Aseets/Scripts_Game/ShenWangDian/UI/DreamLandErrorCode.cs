// DreamLandErrorCode: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum DreamLandErrorCode
	{
		DL_CAUSE_CONSUME = 0,
		DL_CAUSE_DENY = 1,
		DL_CAUSE_ITEM = 2,
		DL_CAUSE_LIMIT = 3,
		DL_CAUSE_STAR = 4,
		DL_CAUSE_SUCCESS = 5,
	}
}
