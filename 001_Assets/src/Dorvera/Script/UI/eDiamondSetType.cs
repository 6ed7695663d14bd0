// eDiamondSetType: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum eDiamondSetType
	{
		diamondset_default = 0,
	}
}
