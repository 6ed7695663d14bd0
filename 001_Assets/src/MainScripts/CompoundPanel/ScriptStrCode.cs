// ScriptStrCode: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the compound tips take the dictionary ids EquipCompoundPanel shows for the same words (1539, 1545, 1542).

namespace Shark
{
	public enum ScriptStrCode
	{
		SSCID_COMPOUND_MATERIAL_LESS = 1539,
		SSCID_EQUIP_COMPOUND_LEVEL_LIMIT = 1,
		SSCID_NO_EQUIP_IN_BACKPACK = 1545,
		SSCID_NOT_CHOOSE_EQUIP = 1542,
	}
}
