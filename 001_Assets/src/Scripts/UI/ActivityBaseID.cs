// ActivityBaseID: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: JuBaoPenBase 2400 (the JuBaoPen row of FB_ActivityBase, EActivityBaseID.ActivityJuBaoPen);
// ActivityMenu 1000 and ChangeJobBase 1009 (TopRightActivityMenuUILogic.AddActivityBtn / AddZhuanZhiBtn add rows 1000 and
// 1009, which ActivityMenuItem names ActivityBtn and ZhuanZhiBtn: "activeid=1009转职").
// The other members are only ordered (as their names suggest).

namespace Shark
{
	public enum ActivityBaseID
	{
		// the card treasure hunt's menu entry (EActivityBaseID.ActivityCardTreasureHunt, the row its menu item reads): clear of the others
		ACCardHuntBaseID = 13,
		ACChickenBase = 1,
		ACDeYunBase = 2,
		ACDorveraKunDuoBaoBase = 3,
		ACDorveraShiZhiYuanBase = 4,
		ACEggBaseId = 5,
		ACJinBiBase = 6,
		ACJuBao_CardRankBase = 7,
		ACPrayBaseId = 8,
		ACRechargeBase = 9,
		ACSheepBase = 10,
		ACTaiGuBase = 11,
		ActivityApple = 12,
		ActivityMenu = 1000,
		ActivityZaDan = 14,
		ACXianGouLiBaoBase = 15,
		ACXiuLuoBase = 16,
		AllPeopleActivityBase = 17,
		// 百万集结 and its second (EActivityBaseID.ActivityBaiWanJiJie / 2: the rows AddBaiWanJiJieActivity / 2 add, whose menu items
		// this reads for their time and red point)
		BaiWanJiJieBase = 4301,
		BaiWanJiJieBase2 = 4302,
		BlackCardBase = 20,
		ChangeJobBase = 1009,
		ChickenLittle = 22,
		ChongJiActivity = 23,
		ChristmasWish = 24,
		CSQingXuan = 25,
		DailyQuestion = 26,
		DailyRecharge = 27,
		DirectBuyEd = 28,
		DirectBuySt = 29,
		DJFFActivity = 30,
		DorveraShiYuanHun = 31,
		ExpAdd = 32,
		FireWork = 33,
		GuildGasRefining = 34,
		HJTZActivity = 35,
		IapGiftActivityId = 36,
		JuBaoFreeLottery = 37,
		JuBaoPenBase = 2400,
		JuBaoPenNewBase = 39,
		JuBaoRichLottery = 40,
		JYBQ = 41,
		Ladder = 42,
		LevelSealRewardEnter = 43,
		// 限时特惠: FB_ActivityBase 1060, the row AddLimitSpecialDiscountBtn adds (EActivityBaseID.ActivityLimitSpecialDiscount)
		LimitSpecialDiscount = 1060,
		LuckyRollNew = 45,
		Marry = 46,
		MarryPerfectLover = 47,
		MemoryChallenge = 48,
		MergeActivity = 49,
		// 合服消费榜: the rows AddActivityMergeRankBtnList adds, EActivityBaseID.ActivityMergeRank + 0..9
		MergeRankEd = 9059,
		MergeRankSt = 9050,
		NewIapGiftId = 52,
		NewRechargeEd = 53,
		NewRechargeSt = 54,
		NewYearGift = 55,
		QiYuanBaoGeId = 56,
		RankActivityBase = 57,
		Recharge = 58,
		ReCharge = 59,
		SpriteExpCritical = 60,
		StarCraftActivity = 61,
		TreasureHunt = 62,
		TreasureHuntNew = 63,
		TreasurePlace = 64,
		Vip = 65,
		World_BossJiFen = 66,
		World_CupAndEuro = 67,
		XinWuDuiHuan = 68,
		XYSaoHua = 69,
		YunGou = 70,
		ZhuTianSaoLeiActBaseId = 71,
	}
}
