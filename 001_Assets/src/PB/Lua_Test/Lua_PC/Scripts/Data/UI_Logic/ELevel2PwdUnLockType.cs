// ELevel2PwdUnLockType: enum, written from its uses in 2 files of the tree.
// The numbers are the ones CG_Level2PwdShow's senders write as literals (auction put-away 0, equipment split 2,
// sell 5, BOSS invest 9, YuanBao invest 10/11, item treasure 12-14, skip mission 15, LingYuanGou 16+ID (the buy ids 0-2), star wish
// 20/21, merge invest 22, step-up ChaiJie 24); the members no literal fixes take the free numbers, in name order.

namespace Shark
{
	public enum ELevel2PwdUnLockType
	{
		UI_Abandon = 1,
		UI_Auction = 3,
		UI_AutionBuyByPassword = 4,
		UI_AutionPutAway = 0,
		UI_BOSSInvest = 9,
		UI_EquipSplit = 2,
		UI_GuildWarehouseDonate = 6,
		UI_ItemTreasureFifty = 12,
		UI_ItemTreasureOne = 14,
		UI_ItemTreasureTen = 13,
		UI_LingYuanGou1 = 16,
		UI_LingYuanGou2 = 17,
		UI_LingYuanGou3 = 18,
		UI_MergeTouZi = 22,
		UI_NewTreasure = 7,
		UI_Sell = 5,
		UI_SkipMission = 15,
		UI_StarWishOne = 20,
		UI_StarWishTen = 21,
		UI_StepUpChaiJie = 24,
		UI_VipInvest = 8,
		UI_VipXuFei = 19,
		UI_XingYunQiYuan = 23,
		UI_YuanBaoAddInvest = 11,
		UI_YuanBaoInvest = 10,
		UI_YueKaTouZi = 25,
	}
}
