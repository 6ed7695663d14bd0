// EnumEquipQuality: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EnumEquipQuality
	{
		EEQ_ANHUN = 0,
		EEQ_DARKGOLDEN = 1,
		EEQ_EPIC = 2,
		EEQ_LEGENDARY = 3,
		EEQ_MINGWEN = 4,
	}
}
