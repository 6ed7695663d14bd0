// ActivityBaseID: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: JuBaoPenBase 2400 (the JuBaoPen row of FB_ActivityBase, EActivityBaseID.ActivityJuBaoPen);
// ActivityMenu 1000 and ChangeJobBase 1009 (TopRightActivityMenuUILogic.AddActivityBtn / AddZhuanZhiBtn add rows 1000 and
// 1009, which ActivityMenuItem names ActivityBtn and ZhuanZhiBtn: "activeid=1009转职").
// The other members name an activity whose FB_ActivityBase row the top-right activity menu adds (TopRightActivityMenuUILogic:
// a literal row id or an EActivityBaseID member) and ActivityMenuItem compares with the row's id: each takes that row's id.
// Members with no row take numbers clear of the table's rows (41xx); the rest are only ordered.

namespace Shark
{
	public enum ActivityBaseID
	{
		// the card treasure hunt's menu entry (EActivityBaseID.ActivityCardTreasureHunt, the row its menu item reads): clear of the others
		ACCardHuntBaseID = 13,
		ACChickenBase = 1,
		ACDeYunBase = 2,
		ACDorveraKunDuoBaoBase = 4455, // 乾坤夺宝's row (EActivityBaseID.ActivityDorveraKunDuoBao, AddDorveraKunDuoBaoBtn): clear of the others
		ACDorveraShiZhiYuanBase = 4,
		ACEggBaseId = 5,
		ACJinBiBase = 6,
		ACJuBao_CardRankBase = 7,
		ACPrayBaseId = 3103, // AddActivityPrayBtn's row (not 8, the PvP row)
		ACRechargeBase = 4110, // no row: clear of row 9 (乱斗战场)
		ACSheepBase = 4111, // no row: clear of row 10 (朱雀)
		ACTaiGuBase = 1100, // AddTaiGuYiBaoActivity's row (not 11, 伐魔窟)
		ActivityApple = 3102, // AddActivityAppleBtn's row
		ActivityMenu = 1000,
		ActivityZaDan = 3101, // AddActivityZaDanBtn's row
		ACXianGouLiBaoBase = 1061, // AddPurchaseRestitutBtn's row (零元购)
		ACXiuLuoBase = 16,
		AllPeopleActivityBase = 17,
		// 百万集结 and its second (EActivityBaseID.ActivityBaiWanJiJie / 2: the rows AddBaiWanJiJieActivity / 2 add, whose menu items
		// this reads for their time and red point)
		BaiWanJiJieBase = 4301,
		BaiWanJiJieBase2 = 4302,
		BlackCardBase = 4100, // the black card's row (EActivityBaseID.ActivityBlackCardGe; not 20, 奇缘宝阁)
		ChangeJobBase = 1009,
		ChickenLittle = 22,
		ChongJiActivity = 4112, // no row: clear of row 23 (星愿)
		ChristmasWish = 24,
		CSQingXuan = 25,
		DailyQuestion = 26,
		DailyRecharge = 1012, // AddDailyRecharge's row
		DirectBuyEd = 9049, // the last of AddActivityDaZhiGouBtnList's 50 rows
		DirectBuySt = 9000, // EActivityBaseID.ActivityBuyTempGroupStart, the first of them
		DJFFActivity = 30,
		DorveraShiYuanHun = 31,
		ExpAdd = 32,
		FireWork = 1003, // the fireworks' row (AddYunYingActivity)
		GuildGasRefining = 34,
		HJTZActivity = 4113, // no row: clear of row 35 (限时拼图)
		IapGiftActivityId = 4101, // the direct-purchase gift's row (EActivityBaseID.ActivityIapGift; not 36, 飞刀斩妖)
		JuBaoFreeLottery = 37,
		JuBaoPenBase = 2400,
		JuBaoPenNewBase = 39,
		JuBaoRichLottery = 40,
		JYBQ = 4114, // no row: clear of row 41 (成就目标)
		Ladder = 2004, // the ladder's row (天梯)
		LevelSealRewardEnter = 1014, // AddSealMenu's row (not 43, 公会首领)
		LimitSpecialDiscount = 1060, // AddLimitSpecialDiscountBtn's row
		LuckyRollNew = 45,
		Marry = 1011, // AddHunLiMenu's row (not 46, 膜拜城主)
		MarryPerfectLover = 1400, // the red point's "case 1400: 完美情人节" (not 47, 魔夺洞府)
		MemoryChallenge = 4115, // no row: clear of row 48 (聚魂副本)
		MergeActivity = 1013, // AddMergeActivity's row
		MergeRankEd = 9059, // AddActivityMergeRankBtnList: EActivityBaseID.ActivityMergeRank + 0..9
		MergeRankSt = 9050,
		NewIapGiftId = 52,
		NewRechargeEd = 9062, // AddActivityNewRechargeBtnList: EActivityBaseID.ActivityNewRecharge + 0..2
		NewRechargeSt = 9060,
		NewYearGift = 55,
		QiYuanBaoGeId = 20, // EActivityBaseID.ActivityQiYuanBaoGe's row (奇缘宝阁)
		RankActivityBase = 4116, // no row: clear of row 57 (离线竞技)
		Recharge = 1012, // its red point is the daily recharge's (CheckDailyRecharge): AddDailyRecharge's row
		ReCharge = 59,
		SpriteExpCritical = 1001, // AddZuoJiBaoJiActivity's row (the pet exp crit times)
		StarCraftActivity = 61,
		// the treasure-dig menu row (FB_ActivityBase 4252, EActivityBaseID.ActivityAllPeopleTreasure): its red point
		TreasureHunt = 4252,
		TreasureHuntNew = 4117, // no row: clear of row 63 (赤绝峡谷)
		TreasurePlace = 64,
		Vip = 65,
		World_BossJiFen = 66,
		World_CupAndEuro = 1010, // AddFIFAWordCup's row
		XinWuDuiHuan = 68,
		XYSaoHua = 69,
		YunGou = 1002, // AddYunGouActivity's row (not 70, 战宠副本)
		// the ZhuTianBaoLun menu row (FB_ActivityBase 4251, EActivityBaseID.ActivityZhuTianBaoLun): its red point and timer
		ZhuTianSaoLeiActBaseId = 4251,
	}
}
