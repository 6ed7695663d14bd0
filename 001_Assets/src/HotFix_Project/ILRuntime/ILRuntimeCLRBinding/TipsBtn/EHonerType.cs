// EHonerType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EHonerType
	{
		Attack = 0,
		MasterAttack = 1,
		MasterProperty = 2,
		Property = 3,
		PropertySkill = 4,
		Quality = 5,
		Skill = 6,
		Defend = 7,
	}
}
