// ELevel2PwdUnLockType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ELevel2PwdUnLockType
	{
		UI_Abandon = 0,
		UI_Auction = 1,
		UI_AutionBuyByPassword = 2,
		UI_AutionPutAway = 3,
		UI_BOSSInvest = 4,
		UI_EquipSplit = 5,
		UI_GuildWarehouseDonate = 6,
		UI_ItemTreasureFifty = 7,
		UI_ItemTreasureOne = 8,
		UI_ItemTreasureTen = 9,
		UI_LingYuanGou1 = 10,
		UI_LingYuanGou2 = 11,
		UI_LingYuanGou3 = 12,
		UI_MergeTouZi = 13,
		UI_NewTreasure = 14,
		UI_Sell = 15,
		UI_SkipMission = 16,
		UI_StarWishOne = 17,
		UI_StarWishTen = 18,
		UI_StepUpChaiJie = 19,
		UI_VipInvest = 20,
		UI_VipXuFei = 21,
		UI_XingYunQiYuan = 22,
		UI_YuanBaoAddInvest = 23,
		UI_YuanBaoInvest = 24,
		UI_YueKaTouZi = 25,
	}
}
