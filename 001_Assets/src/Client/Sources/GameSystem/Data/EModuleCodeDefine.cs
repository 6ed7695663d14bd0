// EModuleCodeDefine: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EModuleCodeDefine
	{
		Forge = 0,
		GodEquip = 1,
		LingGang = 2,
		Marriage = 3,
		TreasureHunting = 4,
		WarPet = 5,
		Wish = 6,
	}
}
