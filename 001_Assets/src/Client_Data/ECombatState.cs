// ECombatState: enum, written from its uses in 9 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ECombatState
	{
		None = 0,
		Combat = 1,
		ENONE = 2,
		Fighting = 3,
		Peace = 4,
		PK = 5,
		SC_NORMOR = 6,
		Waiting = 7,
	}
}
