// EquipOnlyBaseType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EquipOnlyBaseType
	{
		EquipOnlyBaseType_attr1 = 0,
		EquipOnlyBaseType_attr2 = 1,
		EquipOnlyBaseType_lv = 2,
		EquipOnlyBaseType_Max = 3,
	}
}
