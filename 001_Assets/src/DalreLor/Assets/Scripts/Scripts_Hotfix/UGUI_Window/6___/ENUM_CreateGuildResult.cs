// ENUM_CreateGuildResult: enum, written from its uses in 1 file of the tree.
// ECGR_Success is 0: GC_CreateGuild_RetHandler takes the created guild's data when GC_CreateGuild_Ret.Result is 0 and
// hands the same result to CreatGuildPanel. The other members are only ordered (as their names suggest).

namespace Shark
{
	public enum ENUM_CreateGuildResult
	{
		ECGR_Success = 0,
		ECGR_Money_Not_Enough = 1,
		ECGR_Name_Legal = 2,
		ECGR_Name_Repeat = 3,
		ECGR_System_No_Open = 4,
	}
}
