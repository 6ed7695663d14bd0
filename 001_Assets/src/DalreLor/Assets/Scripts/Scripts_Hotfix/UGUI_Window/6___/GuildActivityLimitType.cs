// GuildActivityLimitType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum GuildActivityLimitType
	{
		GALT_Level = 0,
		GALT_Realm = 1,
	}
}
