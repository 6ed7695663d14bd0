// ResultType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ResultType
	{
		GUILD_PVE_DISBAND = 0,
		GUILD_PVE_NO_DISBAND = 1,
		GUILD_PVE_NO_QUIT = 2,
	}
}
