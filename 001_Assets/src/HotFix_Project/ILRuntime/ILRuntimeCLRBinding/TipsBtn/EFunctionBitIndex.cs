// EFunctionBitIndex: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFunctionBitIndex
	{
		DisassembleEquip = 0,
		EquipBaptise = 1,
		EquipDorveraHua = 2,
		EquipReinforce = 3,
		EquipSoulUp = 4,
		HeChengBaoShi = 5,
		HongMengWeaponChaiJie = 6,
	}
}
