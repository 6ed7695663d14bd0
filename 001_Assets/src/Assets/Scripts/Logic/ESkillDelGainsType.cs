// ESkillDelGainsType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ESkillDelGainsType
	{
		enum_SKILL_SUB_AP = 0,
		enum_SKILL_SUB_AP_PER = 1,
		enum_SKILL_SUB_HP = 2,
		enum_SKILL_SUB_HP_PER = 3,
		enum_SKILL_SUB_MONEY = 4,
	}
}
