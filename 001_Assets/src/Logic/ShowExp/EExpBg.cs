// EExpBg: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EExpBg
	{
		EExpBg_DragonBlueData = 0,
		EExpBg_DragonBreadData = 1,
		EExpBg_DragonGoldData = 2,
		EExpBg_GongNiuData = 3,
		EExpBg_ShowExpData = 4,
		EExpBg_YuanShen0 = 5,
		EExpBg_YuanShen1Data = 6,
		EExpBg_YuanShen2Data = 7,
		EExpBg_Max = 8,
	}
}
