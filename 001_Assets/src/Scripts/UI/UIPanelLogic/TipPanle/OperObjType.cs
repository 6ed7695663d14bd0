// OperObjType: enum, written from its uses in 1 file of the tree.
// InviteItem compares it with the event type TipInvite hands it (TipInvite.cs:85/97 team 3, 101/113 guild 4): so the
// code fixes EObjType_TeamGroup = 3 and EObjType_GuildInvite = 4. EObjType_Pay is fixed by nothing: a number no event uses.

namespace Shark
{
	public enum OperObjType
	{
		EObjType_GuildInvite = 4,
		EObjType_Pay = 25,
		EObjType_TeamGroup = 3,
	}
}
