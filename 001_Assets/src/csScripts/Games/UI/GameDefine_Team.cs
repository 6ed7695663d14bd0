// GameDefine_Team: static class of constants, written from its uses in 1 file of the tree.
// MEMBER_MAX_NUM: a team's seats, as TeamContainer holds them (new TeamMemberUnit[3]) and the HUD's team panel shows
// them (Member0-2).

namespace Shark
{
	public static class GameDefine_Team
	{
		public const int MEMBER_MAX_NUM = 3;
	}
}
