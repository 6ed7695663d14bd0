// ELifeSkillType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ELifeSkillType
	{
		Artifact = 0,
		Catch = 1,
		Choping = 2,
		ELST_AutoTrigger = 3,
		ELST_MakeFood = 4,
		Fish = 5,
		Gather = 6,
		GuildBattle = 7,
		Herb = 8,
		Lumbers = 9,
		Ore = 10,
		PickMedicine = 11,
		Rune = 12,
	}
}
