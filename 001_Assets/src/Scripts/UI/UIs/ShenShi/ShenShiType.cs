// ShenShiType: enum, written from its uses in 1 file of the tree.
// ShenShiPanel fixes the values: the four kinds are the left buttons' names and index their panels as kind - 1
// (1 attack, 2 defence, 3 universal, 4 standby); the systems index the eight system names as system - 1 (1..8).

namespace Shark
{
	public enum ShenShiType
	{
		shenshi_Attack = 1,
		shenshi_AttackPhysics = 1,
		shenshi_AttackSpell = 2,
		shenshi_Defence = 2,
		shenshi_DefensePhysics = 3,
		shenshi_DefenseSpell = 4,
		shenshi_InstantSkill = 5,
		shenshi_Other = 6,
		shenshi_stand = 4,
		shenshi_standby1 = 7,
		shenshi_standby2 = 8,
		shenshi_universal = 3,
	}
}
