// EAnalyzeLogiceId: enum, written from its uses in 28 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum EAnalyzeLogiceId
	{
		ID_BaoJiShenBing = 0,
		ID_BaoSHi = 1,
		ID_BloodLevel = 2,
		ID_BloodMix = 3,
		ID_ChangeJob = 4,
		ID_ChiBang = 5,
		ID_Combat = 6,
		ID_CommonShenQi = 7,
		ID_EquipQualityStep = 8,
		ID_EquipStar = 9,
		ID_GongJiShenBing = 10,
		ID_HuaShenLevel = 11,
		ID_JieYuanCombatPower = 12,
		ID_LingBao = 13,
		ID_LingGang = 14,
		ID_QiangHua = 15,
		ID_RoleLevel = 16,
		ID_Section = 17,
		ID_ShenShou = 18,
		ID_ShenWen = 19,
		ID_Skill = 20,
		ID_SoulPowerCombatPower = 21,
		ID_SuiCong = 22,
		ID_WarPet = 23,
		ID_ZuoJi = 24,
	}
}
