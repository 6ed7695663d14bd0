// JIESOULTYPE: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum JIESOULTYPE
	{
		ATTACK = 0,
		BLOCK = 1,
		CRIT = 2,
		CRITDEF = 3,
		CRITRATE = 4,
		DEFENCE = 5,
		EVADE = 6,
		HP = 7,
	}
}
