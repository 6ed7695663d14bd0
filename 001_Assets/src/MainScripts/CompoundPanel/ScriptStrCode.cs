// ScriptStrCode: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ScriptStrCode
	{
		SSCID_COMPOUND_MATERIAL_LESS = 0,
		SSCID_EQUIP_COMPOUND_LEVEL_LIMIT = 1,
		SSCID_NO_EQUIP_IN_BACKPACK = 2,
		SSCID_NOT_CHOOSE_EQUIP = 3,
	}
}
