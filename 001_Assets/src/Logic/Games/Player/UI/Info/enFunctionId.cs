// enFunctionId: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum enFunctionId
	{
		BE_HIT = 0,
		DODGE = 1,
		FIRST_USE_SKILL = 2,
		SECOND_USE_SKILL = 3,
		SPRINT = 4,
	}
}
