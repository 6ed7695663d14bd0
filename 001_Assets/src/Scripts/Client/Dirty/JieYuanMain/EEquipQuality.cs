// EEquipQuality: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EEquipQuality
	{
		BLUE = 0,
		Commone = 1,
		eEquipQualityBlue = 2,
		eEquipQualityGold = 3,
		eEquipQualityOrange = 4,
		eEquipQualityPurple = 5,
		eEquipQualityRed = 6,
		Epic = 7,
		Fine = 8,
		GREEN = 9,
		ORANGE_SUITE = 10,
		PURPLE = 11,
		PURPLE_SUITE = 12,
		Rare = 13,
		RED = 14,
		SUITE = 15,
		YELLOW = 16,
		Legend = 17,
	}
}
