// OperateResult: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum OperateResult
	{
		OPERATE_RESULT_NOT_ENOUGH_PEOPLE = 0,
		OPERATE_RESULT_OK = 1,
		OpRetResult_LeapEquipOk = 2,
		OpRetResult_ReplaceEquipOk = 3,
		OR_SUCC_ADD = 4,
		OR_SUCC_ADD_REPLACE_TYPE = 5,
		OR_SUCC_SINGLE_ADD = 6,
	}
}
