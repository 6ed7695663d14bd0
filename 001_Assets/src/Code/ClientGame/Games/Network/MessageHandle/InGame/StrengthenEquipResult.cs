// StrengthenEquipResult: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum StrengthenEquipResult
	{
		STRENGTHEN_EQUIP_NO_NEED_ITEM = 0,
		STRENGTHEN_EQUIP_OTHER_ERROR = 1,
		STRENGTHEN_EQUIP_QH_FAIL = 2,
		STRENGTHEN_EQUIP_QH_SUCCESS = 3,
	}
}
