// ItemTreasureRecordtType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ItemTreasureRecordtType
	{
		EquipCell_Head = 0,
		EquipCell_Height = 1,
		EquipCell_Low = 2,
		EquipSoul_Head = 3,
		EquipSoul_Height = 4,
		Linbao_Head = 5,
		Linbao_Low = 6,
		Perfect = 7,
		SuperHead = 8,
		SuperLow = 9,
	}
}
