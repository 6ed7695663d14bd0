// EquipOnlyGongMingType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EquipOnlyGongMingType
	{
		EquipOnlyGongMingType_attr1 = 0,
		EquipOnlyGongMingType_attr2 = 1,
		EquipOnlyGongMingType_lv = 2,
		EquipOnlyGongMingType_Max = 3,
	}
}
