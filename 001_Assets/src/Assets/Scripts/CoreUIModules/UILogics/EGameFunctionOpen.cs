// EGameFunctionOpen: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EGameFunctionOpen
	{
		EGFO_53 = 0,
		EGFO_141 = 1,
		EGFO_145 = 2,
		EGFO_162 = 3,
		EGFO_187 = 4,
		EGFO_195 = 5,
		EGFO_504 = 6,
		EGFO_openOffLineReward = 7,
		EGFO_SurveyReward = 8,
	}
}
