// Define: static class of constants, written from its uses in 3 files of the tree.
// Values: INVALID_ID is -1, the invalid id that NextSkillId is compared with beside the other sentinel -2 (as its name suggests);
// k_ZhanJiaBag and k_ZhanJiaEquiped, the two places of a ShenWang equipment, are only ordered.

namespace Shark
{
	public static class Define
	{
		public const int INVALID_ID = -1;
		public const int k_ZhanJiaBag = 0;
		public const int k_ZhanJiaEquiped = 1;
	}
}
