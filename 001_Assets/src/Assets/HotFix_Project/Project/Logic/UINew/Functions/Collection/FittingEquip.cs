// FittingEquip: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum FittingEquip
	{
		CLOTHES = 0,
		HAIR = 1,
		WEAPON = 2,
		WING = 3,
	}
}
