// WXPetStrengthUI: partial class holding TabType, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public partial class WXPetStrengthUI
	{
		public const int Tab_WarPetEvolve = 0;

		public static class TabType
		{
			public const int EvolveInfo = 0;
			public const int TianFu = 1;
			public const int WarPetStarUpgradeView = 2;
			public const int WarPetTactical = 3;
		}
	}
}
