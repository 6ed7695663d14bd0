// EFunctionEventType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFunctionEventType
	{
		EFET_ActivityTips = 0,
		EFET_CombatTraining = 1,
		EFET_Email = 2,
		EFET_HomeWorldBoos = 3,
		EFET_HotUpdate = 4,
		EFET_InviteGuild = 5,
		EFET_InviteTeam = 6,
		EFET_Marry_Activity = 7,
		EFET_Marry_Gift = 8,
		EFET_Marry_LYFU = 9,
		EFET_Marry_PK = 10,
		EFET_Wanted = 11,
		EFET_WorldBoss = 12,
		EFET_Marry_Total = 13,
	}
}
