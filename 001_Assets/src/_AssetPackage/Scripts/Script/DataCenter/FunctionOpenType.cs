// FunctionOpenType: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum FunctionOpenType
	{
		ATTR_SKILL_ATTACK = 0,
		ATTR_SKILL_DEFENSE = 1,
		ATTR_SKILL_OPEN = 2,
		ATTR_SKILL_OPENRESETPANEL = 3,
		ATTR_SKILL_STAND = 4,
		ATTR_SKILL_UNIVERSAL = 5,
		FT_DestinyGalaxy = 6,
		FT_DestinyTemper = 7,
		FunctionOpen_修为之境 = 8,
		FunctionOpen_修行系统 = 9,
		FunctionOpen_名剑系统 = 10,
		FunctionOpen_法宝系统 = 11,
		FunctionOpen_神谱进化 = 12,
		FunctionOpen_聚魂系统 = 13,
		FunctionOpen_装备吞噬 = 14,
		FunctionOpen_装备套装 = 15,
		NewOneAwaken = 16,
		Open_CarryHeroArtifact = 17,
		Open_ShenBingBox = 18,
	}
}
