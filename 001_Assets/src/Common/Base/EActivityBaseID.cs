// EActivityBaseID: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: ActivityJuBaoPen 2400 (the server config's JuBaoPenId, which JuBaoPenUILogic compares with
// 2400). The other members are only ordered (as their names suggest).

namespace Shark
{
	public enum EActivityBaseID
	{
		// the treasure-dig menu row (FB_ActivityBase 4252, the ActivityBaseID.TreasureHunt its menu item reads)
		ActivityAllPeopleTreasure = 4252,
		ActivityBaiWanJiJie = 1,
		ActivityBaiWanJiJie2 = 2,
		ActivityBlackCardGe = 3,
		// the first of the runs the top-right menu checks each minute (direct purchase start + 0..49, merge rank + 0..9,
		// new recharge + 0..2): clear of the other activities' ids, which that check would otherwise take off the menu
		ActivityBuyTempGroupStart = 9000,
		// the card-rank activity's menu entry: the activity id its menu item reads (ActivityBaseID.ACJuBao_CardRankBase, its timer)
		ActivityCardRankActivity = (int)ActivityBaseID.ACJuBao_CardRankBase,
		// the card treasure hunt's menu entry: the activity id its menu item reads (ActivityBaseID.ACCardHuntBaseID, its timer and red point)
		ActivityCardTreasureHunt = (int)ActivityBaseID.ACCardHuntBaseID,
		// the chicken event's menu entry: the activity id its menu item reads (ActivityBaseID.ChickenLittle, its red point)
		ActivityChickenLittle = (int)ActivityBaseID.ChickenLittle,
		ActivityDorveraKunDuoBao = 8,
		ActivityFaGuoGongDian = 9,
		ActivityGreetingCart = 3104, // not 10: RosefinchUILogic reads row 10 as the ZhuQue race
		ActivityIapGift = 11,
		ActivityJuBaoPen = 2400,
		// the lucky bag's menu entry (JuBaoMainUILogic): the id its menu item reads (ActivityBaseID.JuBaoFreeLottery, timed by
		// the server config's JuBaoPen as AddJuBaoActivity is)
		ActivityJuBaoPen2 = (int)ActivityBaseID.JuBaoFreeLottery,
		ActivityLevelReward = 14,
		ActivityLimitSpecialDiscount = 15,
		ActivityMarryPerfectLover = 16,
		ActivityMergeRank = 9050,
		ActivityNewIapGift = 18,
		ActivityNewRecharge = 9060,
		ActivityQiYuanBaoGe = 20,
		ActivityRechargeGift = 21,
		ActivityXianShiQiangGou = 22,
		ActivityXingYunShuangDan = 23,
		ActivityXYRacing = 24,
		ActivityZhaoCaiMao = 25,
		// the ZhuTianBaoLun menu row (FB_ActivityBase 4251, the ActivityBaseID.ZhuTianSaoLeiActBaseId its menu item reads)
		ActivityZhuTianBaoLun = 4251,
		ActMeiRiTeHui = 27,
	}
}
