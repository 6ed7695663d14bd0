// ET_MessageType: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: MT_APPLY_GUILD_SUCCESS (the comment after its use: 64); MT_DONE (the comment after its use: 0); MT_FEW_PEOPLE_IN_GUILD (the comment after its use: 105); MT_NO_GUILD_ON_SERVER (the comment after its use: 65).
// The other members are only ordered (as their names suggest); their numbers are not fixed by the code.

namespace Shark
{
	public enum ET_MessageType
	{
		MT_DONE = 0,
		MT_APPLY_GUILD_SUCCESS = 64,
		MT_NO_GUILD_ON_SERVER = 65,
		MT_FEW_PEOPLE_IN_GUILD = 105,
	}
}
