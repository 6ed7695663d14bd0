// ENUM_CreateGuildResult: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ENUM_CreateGuildResult
	{
		ECGR_Money_Not_Enough = 0,
		ECGR_Name_Legal = 1,
		ECGR_Name_Repeat = 2,
		ECGR_Success = 3,
		ECGR_System_No_Open = 4,
	}
}
