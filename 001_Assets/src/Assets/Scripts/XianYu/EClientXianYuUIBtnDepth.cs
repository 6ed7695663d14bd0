// EClientXianYuUIBtnDepth: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EClientXianYuUIBtnDepth
	{
		CarnicalBtn = 0,
		ClosePageBtn = 1,
		ExpAddActBtn = 2,
		ExpAddActBtn2 = 3,
		FestivalDropBtn = 4,
		FestivalDropBtn2 = 5,
		FestivalDropBtn3 = 6,
		FestivalMonsterBtn = 7,
		FestivalShopBtn = 8,
		FestivalShopBtn2 = 9,
		FestivalShopBtn3 = 10,
		FestivalSignInBtn = 11,
		FestivalSignInBtn2 = 12,
		LuckyRollTag = 13,
		OneConsumeBtn = 14,
		OneRechargeBtn = 15,
		RandomShopBtn = 16,
		RechargeReturnBtn = 17,
		RollMissionTag = 18,
		StarGrainShopTag = 19,
		TianXingBaoGeBtn = 20,
		TotalConsumeBtn = 21,
		TotalRechargeBtn = 22,
		TreasurePlaceTag = 23,
		XianShiQiangGouBtn = 24,
	}
}
