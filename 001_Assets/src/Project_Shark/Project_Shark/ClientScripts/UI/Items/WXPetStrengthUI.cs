// WXPetStrengthUI: partial class holding TabType, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public partial class WXPetStrengthUI
	{
		public const int Tab_WarPetEvolve = 0;

		public enum TabType
		{
			EvolveInfo = 0,
			TianFu = 1,
			WarPetStarUpgradeView = 2,
			WarPetTactical = 3,
		}
	}
}
