// ETimeLimitActOp: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ETimeLimitActOp
	{
		ETimeLimitActOp_ClearYuanLi = 0,
		ETimeLimitActOp_ReqLowOneRoll = 1,
		ETimeLimitActOp_ReqOneRoll = 2,
	}
}
