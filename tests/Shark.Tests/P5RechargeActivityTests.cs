using Xunit;

// Recharge activities of the top-right activity menu, each while GC_ServerConfig's times for it run: the daily recharge
// (1012 -> DailyRechargeLogic 398: three tiers of the day's recharge, the day's targets; a reached tier and target taken
// by CG_DailyRechargeAward_Ask), the direct-purchase gifts (4101 -> IapGiftUILogic 760: the free gift claimed by
// CG_RewardType 13, a paid one unpaid, the VIP 4 one tipped) and 零元购 (1061 -> PurchaseAndRestitutUI 1029: a good
// bought through the second password and CG_LingYuanGouBuy_Ask; its YuanBao not yet back: the claim is tipped).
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
}
