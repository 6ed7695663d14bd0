// Level2PwdType: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum Level2PwdType
	{
		LPT_CANCEL_LEVEL_2_FORCE_PWD = 0,
		LPT_CHANGE_LEVEL_2_PWD = 1,
		LPT_CHECK_LEVEL_2_FORCE_PWD = 2,
		LPT_CHECK_LEVEL_2_PWD = 3,
		LPT_CLEAR_LEVEL_2_PWD = 4,
		LPT_FORCE_LEVEL_2_PWD = 5,
		LPT_SET_LEVEL_2_PWD = 6,
	}
}
