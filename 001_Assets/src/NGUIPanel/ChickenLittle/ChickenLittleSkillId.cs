// ChickenLittleSkillId: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ChickenLittleSkillId
	{
		ForkedShoot02 = 0,
		ForkedShoot05 = 1,
		NormalSkill02 = 2,
		NormalSkill03 = 3,
		NormalSkill04 = 4,
	}
}
