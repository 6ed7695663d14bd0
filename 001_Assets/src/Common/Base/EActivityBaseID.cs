// EActivityBaseID: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: ActivityJuBaoPen 2400 (the server config's JuBaoPenId, which JuBaoPenUILogic compares with
// 2400). The other members are only ordered (as their names suggest).

namespace Shark
{
	public enum EActivityBaseID
	{
		ActivityAllPeopleTreasure = 0,
		// 百万集结 and its second: FB_ActivityBase 4301 / 4302 (AddBaiWanJiJieActivity / 2; ActivityBaseID.BaiWanJiJieBase / 2)
		ActivityBaiWanJiJie = 4301,
		ActivityBaiWanJiJie2 = 4302,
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
		// 限时特惠: the row 1060 AddLimitSpecialDiscountBtn adds and then looks for by this id
		ActivityLimitSpecialDiscount = 1060,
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
		ActivityZhuTianBaoLun = 26,
		ActMeiRiTeHui = 27,
	}
}
