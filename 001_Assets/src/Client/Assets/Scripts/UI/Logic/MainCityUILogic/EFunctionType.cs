// EFunctionType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games
{
	public enum EFunctionType
	{
		EquipQH = 0,
		Gem_Inlay = 1,
		God = 2,
		LingBao = 3,
		ShenPu = 4,
		XJ_SSWeapon = 5,
		XL_Equip = 6,
	}
}
