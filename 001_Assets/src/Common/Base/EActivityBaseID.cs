// EActivityBaseID: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: ActivityJuBaoPen 2400 (the server config's JuBaoPenId, which JuBaoPenUILogic compares with
// 2400). Members that name the same menu entry as an ActivityBaseID member take its number (the row id the item compares);
// the others are only ordered, clear of the table's rows (as their names suggest).

namespace Shark
{
	public enum EActivityBaseID
	{
		// the treasure-dig menu row (FB_ActivityBase 4252, the ActivityBaseID.TreasureHunt its menu item reads)
		ActivityAllPeopleTreasure = 4252,
		// 百万集结 and its second: FB_ActivityBase 4301 / 4302 (AddBaiWanJiJieActivity / 2; ActivityBaseID.BaiWanJiJieBase / 2)
		ActivityBaiWanJiJie = 4301,
		ActivityBaiWanJiJie2 = 4302,
		// the black card's menu entry (BlackCardUI): the id its menu item reads (ActivityBaseID.BlackCardBase, its timer and click)
		ActivityBlackCardGe = (int)ActivityBaseID.BlackCardBase,
		// the first of the runs the top-right menu checks each minute (direct purchase start + 0..49, merge rank + 0..9,
		// new recharge + 0..2): clear of the other activities' ids, which that check would otherwise take off the menu
		ActivityBuyTempGroupStart = 9000,
		// the card-rank activity's menu entry: the activity id its menu item reads (ActivityBaseID.ACJuBao_CardRankBase, its timer)
		ActivityCardRankActivity = (int)ActivityBaseID.ACJuBao_CardRankBase,
		// the card treasure hunt's menu entry: the activity id its menu item reads (ActivityBaseID.ACCardHuntBaseID, its timer and red point)
		ActivityCardTreasureHunt = (int)ActivityBaseID.ACCardHuntBaseID,
		// the chicken event's menu entry: the activity id its menu item reads (ActivityBaseID.ChickenLittle, its red point)
		ActivityChickenLittle = (int)ActivityBaseID.ChickenLittle,
		ActivityDorveraKunDuoBao = (int)ActivityBaseID.ACDorveraKunDuoBaoBase, // the id its menu item reads (not 8, the PvP row)
		ActivityFaGuoGongDian = 4118, // no row: clear of row 9 (乱斗战场)
		ActivityGreetingCart = 3104, // not 10: RosefinchUILogic reads row 10 as the ZhuQue race
		// the direct-purchase gift's menu entry (IapGiftUILogic): the id its menu item reads (ActivityBaseID.IapGiftActivityId)
		ActivityIapGift = (int)ActivityBaseID.IapGiftActivityId,
		ActivityJuBaoPen = 2400,
		// the lucky bag's menu entry (JuBaoMainUILogic): the id its menu item reads (ActivityBaseID.JuBaoFreeLottery, timed by
		// the server config's JuBaoPen as AddJuBaoActivity is)
		ActivityJuBaoPen2 = (int)ActivityBaseID.JuBaoFreeLottery,
		ActivityLevelReward = 14,
		ActivityLimitSpecialDiscount = (int)ActivityBaseID.LimitSpecialDiscount, // the row AddLimitSpecialDiscountBtn adds (1060)
		// the perfect lover's menu entry (MarryLoverActivityPanel): the id its menu item reads (ActivityBaseID.MarryPerfectLover)
		ActivityMarryPerfectLover = (int)ActivityBaseID.MarryPerfectLover,
		ActivityMergeRank = 9050,
		ActivityNewIapGift = 18,
		ActivityNewRecharge = 9060,
		ActivityQiYuanBaoGe = (int)ActivityBaseID.QiYuanBaoGeId,
		ActivityRechargeGift = 21,
		ActivityXianShiQiangGou = 1007, // the 限时抢购 row (XianShiQiangGou times; not 22, 小鸡快跑)
		ActivityXingYunShuangDan = 23,
		ActivityXYRacing = 24,
		ActivityZhaoCaiMao = 25,
		// the ZhuTianBaoLun menu row (FB_ActivityBase 4251, the ActivityBaseID.ZhuTianSaoLeiActBaseId its menu item reads)
		ActivityZhuTianBaoLun = 4251,
		ActMeiRiTeHui = 27,
	}
}
