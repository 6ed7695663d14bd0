// EStageId: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EStageId
	{
		MINE_SHOUWEIZHE = 0,
		TIANJI_XINGYU_1 = 1,
		TIANJI_XINGYU_3 = 2,
		MINE1_END = 3,
	}
}
