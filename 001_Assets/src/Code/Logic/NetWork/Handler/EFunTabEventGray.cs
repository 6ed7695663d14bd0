// EFunTabEventGray: enum, written from its uses in 1 file of the tree.
// GuildInvite = 4, fixed by the code: the event queue's guild invite event (its GC_InviteGuildToPlayer_Ret list is read
// under 4 by TipInvite.cs:101; EFunEventType.GuildInvite, EFunctionEventType.EFET_InviteGuild).

namespace Shark
{
	public enum EFunTabEventGray
	{
		GuildInvite = 4,
	}
}
