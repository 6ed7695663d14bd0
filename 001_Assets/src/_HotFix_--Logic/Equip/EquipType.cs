// EquipType: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EquipType
	{
		Single = 0,
		Themed = 1,
	}
}
