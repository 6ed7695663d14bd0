// EquipPosition: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EquipPosition
	{
		EQUIP_POSITION_SHOES = 0,
		EQUIP_POSITION_WEAPON = 1,
	}
}
