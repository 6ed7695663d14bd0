// ENUM_ITEM_SPECIAL_TYPE: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ENUM_ITEM_SPECIAL_TYPE
	{
		ENUM_ITEM_SPECIAL_TYPE_EXP = 0,
		ENUM_ITEM_SPECIAL_TYPE_EXP_PARTNER = 1,
		ENUM_ITEM_SPECIAL_TYPE_PARTNER_EXP = 2,
	}
}
