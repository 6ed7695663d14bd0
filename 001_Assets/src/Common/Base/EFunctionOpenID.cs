// EFunctionOpenID: enum, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest); EFOID_LingYuanGou stands clear
// of another function's bit.

namespace Shark
{
	public enum EFunctionOpenID
	{
		EFOID_BlackCardGe = 0,
		EFOID_CardRankActivity = 1,
		EFOID_CardTreasureHunt = 2,
		EFOID_ChickenLittle = 3,
		EFOID_HealthRiver = 4,
		EFOID_HealthStateFJShow = 5,
		EFOID_JuBaoPen = 6,
		EFOID_LevelCompensate = 7,
		EFOID_LingYuanGou = 36, // not 8: bit 8 is the Monday draw's (EFunctionOpenType.MondayLuckDraw), which the login keeps closed
		EFOID_LuckyRoll = 9,
		EFOID_MarryPerfectLoverActivity = 10,
		EFOID_mount = 11,
		EFOID_PetTunDun = 12,
		EFOID_PickUp = 13,
		EFOID_PrivilegeCard = 14,
		EFOID_QiYuanBaoGe = 15,
		EFOID_SpiritMain = 16,
		EFOID_TaiGuRelic = 17,
		EFOID_VipActivity = 18,
		EFOID_YunGou = 19,
		FUNCTION_OPEN_ID_APPOINT = 20,
		FUNCTION_OPEN_ID_NINEGIFT = 21,
		FUNCTION_OPEN_ID_SHENWANGLILIAIBAOXIANG = 22,
		FUNCTION_OPEN_ID_TIMING_TREASURE_CHEST = 23,
		Gang = 24,
		HuaShengA = 25,
		HuaShengB = 26,
		HuaShengC = 27,
		HuaShengD = 28,
		Pet = 29,
		ShenBing = 30,
		ShenQi = 31,
		SuiCongBoStar = 32,
		SuiCongShenHun = 33,
		XueMai = 34,
		EFOID_MAX = 35,
	}
}
