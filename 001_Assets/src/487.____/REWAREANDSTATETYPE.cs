// REWAREANDSTATETYPE: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum REWAREANDSTATETYPE
	{
		CONTINUE = 0,
		FIRST_MOV = 1,
		GETSKILL = 2,
		REWARE = 3,
		SETP = 4,
	}
}
