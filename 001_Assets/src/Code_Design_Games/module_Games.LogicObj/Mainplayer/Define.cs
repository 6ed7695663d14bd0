// Define: static class of constants, written from its uses in 3 files of the tree.
// Values: INVALID_ID is -1, the invalid id that NextSkillId is compared with beside the other sentinel -2 (as its name suggests);
// k_ZhanJiaBag and k_ZhanJiaEquiped, the two places of a ShenWang equipment: 1 and 2, as the callers pass them literally (bag 1, equipped 2).

namespace Shark
{
	public static class Define
	{
		public const int INVALID_ID = -1;
		public const int k_ZhanJiaBag = 1;
		public const int k_ZhanJiaEquiped = 2;
	}
}
