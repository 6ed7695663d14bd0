// ELifeSkillId: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ELifeSkillId
	{
		ELSI_ARTIFACT = 0,
		ELSI_GROUP_POINT_CATCH = 1,
		ELSI_GROUP_POINT_CHOPING = 2,
		ELSI_GROUP_POINT_GATHER = 3,
		ELSI_GROUP_POINT_GUILD_FISH = 4,
		ELSI_GROUP_POINT_GUILD_HERB = 5,
		ELSI_GROUP_POINT_LOGLUMBERS = 6,
		ELSI_GUILD_BATTLE = 7,
		ELSI_PICKMEDICINE = 8,
		ELSI_RUNE = 9,
	}
}
