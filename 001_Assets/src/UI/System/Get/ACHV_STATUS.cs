// ACHV_STATUS: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ACHV_STATUS
	{
		STATUS_DRAW = 0,
		STATUS_FINISH = 1,
		STATUS_ING = 2,
		STATUS_NOT_DRAW = 3,
	}
}
