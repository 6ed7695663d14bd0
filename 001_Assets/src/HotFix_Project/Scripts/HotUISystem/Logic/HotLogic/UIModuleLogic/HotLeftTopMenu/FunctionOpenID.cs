// FunctionOpenID: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum FunctionOpenID
	{
		FUNCTION_OPEN_ID_OFFLINE_REWAED = 0,
		FUNCTION_OPEN_ID_QIANDAO = 1,
		FUNCTION_OPEN_ID_QUESTIONSURVEY = 2,
		FUNCTION_OPEN_ID_WISHXH = 3,
		FUNCTION_OPEN_ID_WISHXHLIST = 4,
	}
}
