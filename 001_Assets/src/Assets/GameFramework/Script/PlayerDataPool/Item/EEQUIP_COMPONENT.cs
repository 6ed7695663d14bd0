// EEQUIP_COMPONENT: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EEQUIP_COMPONENT
	{
		EQUIP_COMPONENT_CAREER = 0,
		EQUIP_COMPONENT_GENE = 1,
		EQUIP_COMPONENT_SHOU_HU_FU = 2,
		EQUIP_COMPONENT_SHOU_HU_SHENG = 3,
	}
}
