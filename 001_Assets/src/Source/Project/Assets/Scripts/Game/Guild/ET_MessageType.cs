// ET_MessageType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ET_MessageType
	{
		MT_APPLY_GUILD_SUCCESS = 0,
		MT_DONE = 1,
		MT_FEW_PEOPLE_IN_GUILD = 2,
		MT_NO_GUILD_ON_SERVER = 3,
	}
}
