// EFightCategoryType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFightCategoryType
	{
		Enchase = 0,
		EquipRecycle = 1,
		Fight = 2,
		Gold = 3,
		Level = 4,
		MetailGold = 5,
		Pet = 6,
		Skill = 7,
		Stone = 8,
		Wing = 9,
	}
}
