// ChickenLittleSkillId: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code; they are skill ids (FB_SkillEx), beside the help panel's own 2201006 / 2202006: 2201xxx the
// chicken's, 2202xxx the eagle's.

namespace Shark
{
	public enum ChickenLittleSkillId
	{
		ForkedShoot02 = 2201102,
		ForkedShoot05 = 2201105,
		NormalSkill02 = 2202002,
		NormalSkill03 = 2202003,
		NormalSkill04 = 2202004,
	}
}
