// EEQUIP_EXCHANGE_TYPE: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EEQUIP_EXCHANGE_TYPE
	{
		EQUIP_EXCHANGE_NORMAL_FACTION = 0,
		EQUIP_EXCHANGE_NORMAL_SHENZHUANG = 1,
		EQUIP_EXCHANGE_RED_FACTION = 2,
		EQUIP_EXCHANGE_RED_SHENZHUANG = 3,
	}
}
