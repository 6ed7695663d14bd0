// ShenShiType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ShenShiType
	{
		shenshi_Attack = 0,
		shenshi_AttackPhysics = 1,
		shenshi_AttackSpell = 2,
		shenshi_Defence = 3,
		shenshi_DefensePhysics = 4,
		shenshi_DefenseSpell = 5,
		shenshi_InstantSkill = 6,
		shenshi_Other = 7,
		shenshi_stand = 8,
		shenshi_standby1 = 9,
		shenshi_standby2 = 10,
		shenshi_universal = 11,
	}
}
