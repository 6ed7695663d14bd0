using Xunit;

// Recharge activities of the top-right activity menu, each while GC_ServerConfig's times for it run: the daily recharge
// (1012 -> DailyRechargeLogic 398: three tiers of the day's recharge, the day's targets; a reached tier and target taken
// by CG_DailyRechargeAward_Ask), the direct-purchase gifts (4101 -> IapGiftUILogic 760: the free gift claimed by
// CG_RewardType 13, a paid one unpaid, the VIP 4 one tipped) and 零元购 (1061 -> PurchaseAndRestitutUI 1029: a good
// bought through the second password and CG_LingYuanGouBuy_Ask; its YuanBao not yet back: the claim is tipped); the
// black card (4100 -> BlackCardUI 56: its task and login-day rewards taken by CG_BlackCard_Ask).
[Collection("network")]
public class P5RechargeActivityTests
{
	const string Menu = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/";

	[Fact]
	public void TheActivityMenusRechargeWindowsTakeTheirRewardsAndBuy()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Menu + "DailyRecharge") != null && World.Find(Menu + "IapGift") != null
			&& World.Find(Menu + "LingYuanGou") != null));
		try
		{
			// the daily recharge opens on the first tier not taken (30 YuanBao recharged, the 6 tier taken)
			World.Click(Menu + "DailyRecharge");
			World.WaitUI(UIInfo.DailyRechargeLogic);
			Assert.NotNull(World.Find("DailyRechargeLogic/Mid/Select"));
			Assert.Equal("今日积分达到10可领取（[109338]15[-]/10）", World.Label("DailyRechargeLogic/TargetGrid/Target/Info"));
			Assert.NotNull(World.Find("DailyRechargeLogic/TargetGrid/Target[2]/NoLingQu"));
			World.Click("DailyRechargeLogic/LingQuBtn");
			Assert.Contains("\"AwardIndex\":2", World.Sent("CG_DailyRechargeAward_Ask"));
			Assert.True(World.RunUntil(() => World.Find("DailyRechargeLogic/YiLingQu") != null));
			World.Click("DailyRechargeLogic/Right");
			Assert.NotNull(World.Find("DailyRechargeLogic/RechargeBtn"));
			World.Click("DailyRechargeLogic/CloseBtn");

			// the direct-purchase gifts: the free one sends its claim, the VIP 4 one (the role is VIP 2) is tipped
			World.Click(Menu + "IapGift");
			World.WaitUI(UIInfo.IapGiftUILogic);
			Assert.Equal("价值680元宝", World.Label("IapGiftUILogic/Grid/Gift[2]/Value"));
			Assert.Equal("限购[45444b]1[-]/1", World.Label("IapGiftUILogic/Grid/Gift[2]/Limit"));
			World.Click("IapGiftUILogic/Grid/Gift[1]/BuyBtn");
			Assert.Contains("\"Type\":13", World.Sent("CG_RewardType"));
			World.Click("IapGiftUILogic/Grid/Gift[3]/BuyBtn");
			Assert.True(World.TipShown(64007, 4));
			World.Click("IapGiftUILogic/CloseBtn");

			// 零元购: the 锦绣华服 (the role's sect's fashion) bought; its return is a month away
			World.Click(Menu + "LingYuanGou");
			World.WaitUI(UIInfo.UI_LingYuan_Main);
			Assert.Equal("锦绣华服", World.Label("UI_LingYuan_Main/ItemGrid/Item[2]/Name"));
			Assert.Equal("购买30天后返还128元宝", World.Label("UI_LingYuan_Main/ItemGrid/Item[2]/Time"));
			if (World.Find("UI_LingYuan_Main/ItemGrid/Item[2]/HasBuy") == null)
			{
				World.Click("UI_LingYuan_Main/ItemGrid/Item[2]/Button");
				World.WaitUI(UIInfo.MessageBox);
				World.Click("MessageBox/OKBtn");
				World.Sent("CG_Level2PwdShow");
				Assert.Equal("CG_LingYuanGouBuy_Ask {\"id\":1}", World.Sent("CG_LingYuanGouBuy_Ask"));
				Assert.True(World.RunUntil(() => World.Find("UI_LingYuan_Main/ItemGrid/Item[2]/HasBuy") != null));
			}
			Assert.Equal("领取", World.Label("UI_LingYuan_Main/ItemGrid/Item[2]/Button/Label"));
			World.Click("UI_LingYuan_Main/ItemGrid/Item[2]/Button");
			Assert.True(World.TipShown(2080012));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DailyRechargeLogic);
			UIManager.CloseUI(UIInfo.IapGiftUILogic);
			UIManager.CloseUI(UIInfo.UI_LingYuan_Main);
		}
	}
	// the black card (4100 -> BlackCardUI 56): it asks the role's black card data (CG_BlackCard_Ask 0) and opens on the
	// entity card page; the ticket tasks' page takes a done task's reward (Action 2), a task of level 100 below it is
	// tipped; the seven days' page takes a login day's free reward (Action 3)
	[Fact]
	public void TheBlackCardTakesATaskRewardAndADaysFreeReward()
	{
		const string P = "BlackCardUI/MainPanelInfo/";
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Menu + "BlackCard") != null));
		World.Click(Menu + "BlackCard");
		try
		{
			World.WaitUI(UIInfo.BlackCardUI);
			Assert.Contains("\"Action\":0", World.Sent("CG_BlackCard_Ask"));
			Assert.True(World.RunUntil(() => World.Find(P + "EntityBlackCardPanel/ClickMe") != null, 5));
			World.Click("BlackCardUI/Scrollview/Grid/TicketTag/UnActive");
			Assert.True(World.RunUntil(() => World.Find(P + "TicketTaskPanel/ScrollView/Grid/TaskItem/AvailableBtn") != null, 5));
			Assert.Equal("每日登录", World.Label(P + "TicketTaskPanel/ScrollView/Grid/TaskItem/Desc"));
			World.Click(P + "TicketTaskPanel/ScrollView/Grid/TaskItem/AvailableBtn");
			Assert.Contains("\"Action\":2,\"Param\":1001", World.Sent("CG_BlackCard_Ask"));
			Assert.True(World.RunUntil(() => World.Find(P + "TicketTaskPanel/ScrollView/Grid/TaskItem/Received") != null, 5));
			World.Click(P + "TicketTaskPanel/TabScrollView/Tab2");
			World.Click(P + "TicketTaskPanel/ScrollView/Grid/TaskItem/NotCompletedBtn");
			Assert.True(World.TipShown(3369));

			World.Click("BlackCardUI/Scrollview/Grid/SevenDayTag/UnActive");
			const string Day2 = P + "SevenDayBlackCardPanel/ScrollView/Grid/Day2/Free/";
			Assert.True(World.RunUntil(() => World.Find(Day2 + "SquareItemBig") != null, 5));
			Assert.Null(World.Find(P + "SevenDayBlackCardPanel/ScrollView/Grid/Day3/NotTime"));
			Assert.NotNull(World.Find(P + "SevenDayBlackCardPanel/ScrollView/Grid/Day4/NotTime"));
			World.Click(Day2 + "SquareItemBig");
			Assert.Contains("\"Action\":3,\"Param\":2", World.Sent("CG_BlackCard_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Day2 + "GetIcon") != null, 5));
			World.Click("BlackCardUI/CloseBtn");
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BlackCardUI);
		}
	}
}
