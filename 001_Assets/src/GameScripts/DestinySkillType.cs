// DestinySkillType: enum, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum DestinySkillType
	{
		MingHunSkill = 0,
	}
}
