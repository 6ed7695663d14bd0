// ESex: enum, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games
{
	public enum ESex
	{
		ESEX_Female = 0,
		ESEX_MALE = 1,
		Female = 2,
		MALE = 3,
		SEX_FEMALE = 4,
	}
}
