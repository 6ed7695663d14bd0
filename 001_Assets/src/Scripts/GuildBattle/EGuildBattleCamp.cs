// EGuildBattleCamp: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EGuildBattleCamp
	{
		eGBC_None = 0,
		EGBC_Blue = 1,
		eGBC_Blue = 2,
		EGBC_Red = 3,
		eGBC_Red = 4,
		EGC_Left = 5,
		EGC_Right = 6,
	}
}
