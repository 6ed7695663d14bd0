// GameDefine_Team: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class GameDefine_Team
	{
		public const int MEMBER_MAX_NUM = 0;
	}
}
