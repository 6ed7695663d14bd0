// SkillTipType: enum, written from its uses in 33 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SkillTipType
	{
		BoolSkillTip = 0,
		ChangeJob = 1,
		ChickenLittleSkill = 2,
		DestinyNatalChart = 3,
		DestinySkill = 4,
		DestinyTemper = 5,
		NewSkillTips = 6,
		NormalSkill = 7,
		PassiveSkill = 8,
		ShengLingSkill = 9,
		ShenTongSkill = 10,
		ShenWangDianFetterSkill = 11,
		StarSoulJiBan = 12,
		StarSoulTip = 13,
		WarPetPassiveSkill = 14,
		WarPetRandomSkill = 15,
	}
}
