// GuildMemConst: static class of constants and nested types, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

public static class GuildMemConst
{
	public enum AddToGuild
	{
		ActivityAlreadyAdded = 0,
		FANPAI = 1,
		GuildMemberFull = 2,
		GuildNotFound = 3,
		NoPermission = 4,
		SUCESS = 5,
	}

	// GC_ChangePositionGuild_RetHandler takes Result 0 as success; GuildInfoPanel reads 65, 66, 59 for tips 3203, 3204, 3205
	public enum ChanageGuildJob
	{
		ActivityNoFind = 66,
		GuildNotFound = 59,
		NoPermission = 65,
		SUCESS = 0,
	}

	public enum ChiefQuitGuild
	{
		ActivityNoFind = 0,
		GuildNotFound = 1,
		NoPermission = 2,
		NotExistHINER = 3,
		SUCESS = 4,
	}

	public enum ClearProposers
	{
		FANPAI = 0,
		GuildNotFound = 1,
		NoPermission = 2,
		SUCESS = 3,
	}

	public enum DisbandGuild
	{
		ACTIVITYNOTFIND = 0,
		GUILDNOTFIND = 1,
		NOPERMISSION = 2,
		SUCESS = 3,
	}

	public enum ExpelMember
	{
		ActivityNoFind = 0,
		GuildNotFound = 1,
		NoPermission = 2,
		NotExistExpelMember = 3,
		SUCESS = 4,
	}

	public enum GetAnnouncement
	{
		NoPermission = 0,
		SUCESS = 1,
	}

	// GC_GetAllGuildMembersData_RetHandler passes the server's Result on: 0 is the success it opens the guild window on
	public enum GetGuildMems
	{
		SUCESS = 0,
		NoPermission = 1,
	}

	public enum GetProposers
	{
		SUCESS = 0,
	}

	public enum GuildEventId
	{
		AchEvent = 0,
		AddMember = 1,
		AreaAch = 2,
		AutoAccept = 3,
		Demotion = 4,
		Disband = 5,
		Expel = 6,
		ItemExchange = 7,
		LeaveGuild = 8,
		Promotion = 9,
		ZhaoCai = 10,
	}

	public enum LeaveGuild
	{
		GuildNotFound = 0,
		NoInBattling = 1,
		NoPermission = 2,
		SUCESS = 3,
	}

	public enum RefuseToGuild
	{
		GuildNotFound = 0,
		NoPermission = 1,
		Sucess = 2,
	}

	public enum SetAutoAccept
	{
		ActivityAlreadyAdded = 0,
		ActivityNoFind = 1,
		NoPermission = 2,
		SUCESS = 3,
	}
}
