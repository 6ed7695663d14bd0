using Shark;
using Xunit;

// The server-open event (KaiFuActivityUI) from the top-right menu's 开服 (row 18): its rank tabs (FB_KaiFuPaiHang) ask
// their rank (CG_GetKaiFuPaiHang_Ask -> GC_UpdateKaiFuPaiHangRank); the ended level rank's chest is claimed
// (CG_GetKaiFuPaiHangReward_Ask), a good of the discount shop (shop 800) bought; a VIP good and the recharge tab tip; a
// locked tab shows its chest's rewards (OpenKaiFuActivityTip) and asks nothing.
// The first tab, the boss first-kill page (BossFirstKillPanel): the world bosses' first kills (GC_InitWorldBossData),
// the claim (CG_GetBossFirstKillReward_Ask); a boss in a scene above the role's level tips 11002. A rank tab's
// consumption page (FB_RMB gifts, bought through the payment stand-in: unpaid) and its rank tip (246).
[Collection("network")]
public class P6KaiFuTests
{
	const string Root = "KaiFuActivityUI";
	const string Tabs = Root + "/Left/ScrollView/Grid/";

	// the bosses' data P6.replies sends on entering (the world-boss tests send others)
	const string Bosses = "GC_InitWorldBossData {\"List\":[{\"BossId\":9101,\"AttentionInfo\":{\"BossId\":9101},\"FirstKillInfo\":{\"BossId\":9101,\"KillTime\":63932356800000,\"KillUsers\":[{\"Guid\":100002,\"UserName\":\"Mobai\"}]}},{\"BossId\":9102,\"AttentionInfo\":{\"BossId\":9102},\"FirstKillInfo\":{\"BossId\":9102,\"KillTime\":0}}],\"RefreshTime\":0,\"LifeTime\":0}";

	static void Open()
	{
		World.Enter();
		World.Send(Bosses);
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/KaiFu");
		World.WaitUI(UIInfo.KaiFuActivityUI);
		Assert.NotNull(World.Find(Root + "/BossFirstKill"));
	}

	static void OpenLevelRank()
	{
		Open();
		World.Click(Tabs + "1/Bg");
		Assert.Contains("\"RankId\":30", World.Sent("CG_GetKaiFuPaiHang_Ask"));
		Assert.True(World.RunUntil(() => World.Label(Root + "/Rank/Info/MyRank") == "第1名"));
	}

	[Fact]
	public void TheLevelRanksChestIsClaimed()
	{
		OpenLevelRank();
		try
		{
			Assert.Equal("35級", World.Label(Root + "/Rank/Info/Value"));
			Assert.Equal("已结束", World.Label(Root + "/Rank/Time"));
			string chest = Root + "/Rank/Award/ScrollView/Grid/AwardTag";
			Assert.Equal("第1名且达到30级", World.Label(chest + "/Label"));
			Assert.Equal("可购[FBFFFF]3[-]份", World.Label(Root + "/Rank/Shop/ScrollView/Grid/800001/Limit"));
			World.Click(Root + "/Rank/Shop/ScrollView/Grid/800001/BuyBtn");
			Assert.Contains("\"shopItemId\":800001", World.Sent("CG_ShopBuy_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Root + "/Rank/Shop/ScrollView/Grid/800001/Limit") == "可购[FBFFFF]2[-]份"));
			World.Click(chest + "/Stage/CanOpen");
			Assert.Contains("\"Index\":101", World.Sent("CG_GetKaiFuPaiHangReward_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.RankRwdState) == 2));
			World.Click(Tabs + "1/Bg");
			Assert.True(World.RunUntil(() => World.Find(chest + "/Stage/Opened") != null));
			World.Click(Tabs + "4/Bg");
			Assert.True(World.RunUntil(() => World.Label(Root + "/Rank/Info/MyRank") == "第3名"));
			Assert.Equal("86000", World.Label(Root + "/Rank/Info/Value"));
		}
		finally
		{
			World.Click(Root + "/CloseBtn");
			Assert.Null(World.UI(UIInfo.KaiFuActivityUI));
		}
	}

	[Fact]
	public void AVipGoodAndTheRechargeTabAreTipped()
	{
		OpenLevelRank();
		try
		{
			World.Click(Root + "/Rank/Shop/ScrollView/Grid/800002/BuyBtn");
			Assert.True(World.TipShown(3112));
			World.Click(Tabs + "11/Bg");
			Assert.True(World.TipShown(30040100));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_ShopBuy_Ask "));
			// the beast rank opens on day 30: its locked tab shows its first chest (UIInfo.TipMessageBox, OpenKaiFuActivityTip)
			Assert.Equal("？？？", World.Label(Tabs + "5/GrayBg/Label"));
			World.Click(Tabs + "5/Bg");
			World.WaitUI(UIInfo.TipMessageBox);
			Assert.Equal("开服第3天开启，敬请期待", World.Label("TipMessageBox/Desc"));
			Assert.Equal("神兽之王", World.Label("TipMessageBox/Grid/Item/Name"));
			Assert.Equal(3, World.Find("TipMessageBox/Grid").transform.childCount);
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.Contains("\"RankId\":34"));
			World.Click("TipMessageBox/OkBtn");
			Assert.Null(World.UI(UIInfo.TipMessageBox));
		}
		finally
		{
			World.Click(Root + "/CloseBtn");
		}
	}

	[Fact]
	public void TheBossFirstKillRewardIsClaimedAndAHighBossTipped()
	{
		Open();
		const string Page = Root + "/BossFirstKill";
		try
		{
			Assert.Equal("赤炎魔君", World.Label(Page + "/Name"));
			Assert.Contains("Mobai", World.Label(Page + "/FirstKill/Players"));
			Assert.Equal(2, World.Find(Page + "/FirstKillReward/Grid").transform.childCount);
			World.Click(Page + "/GetBtn");
			Assert.Equal("CG_GetBossFirstKillReward_Ask {\"BossId\":9101}", World.Sent("CG_GetBossFirstKillReward_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Page + "/AlreadyGet") != null));
			World.Click(Page + "/Bosses/Grid/9102");
			Assert.Equal("玄冰魔将", World.Label(Page + "/Name"));
			Assert.NotNull(World.Find(Page + "/NoFirstKill"));
			World.Click(Page + "/GoBtn");
			Assert.True(World.TipShown(11002, Utils.GetLvlString(60, true)));
		}
		finally
		{
			World.Click(Root + "/CloseBtn");
			World.Send("GC_Sync_MD {\"m_nIdx\":459,\"m_nData\":0}");
		}
	}

	[Fact]
	public void TheConsumptionPageAndTheRankTipShow()
	{
		Open();
		try
		{
			World.Click(Tabs + "2/Bg");
			Assert.True(World.RunUntil(() => World.Label(Root + "/Rank/Info/MyRank") == "第2名"));
			World.Click(Root + "/Rank/Tabs/ConsumeBtn");
			string gift = Root + "/Rank/Consume/ScrollView/Grid/ConsumeTag";
			Assert.Equal("[2d303c]开服特惠礼包", World.Label(gift + "/Label"));
			Assert.Equal("6元", World.Label(gift + "/BuyBtn/Label"));
			World.Drain();
			World.Click(gift + "/BuyBtn");
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.Contains(":201"));
			World.Click(Root + "/Rank/RankBtn");
			World.WaitUI(UIInfo.KaiFuActivityTipUI);
			Assert.Equal("Mobai", World.Label("KaiFuActivityTipUI/ScrollView/Grid/Tag/Name"));
			Assert.Equal("2", World.Label("KaiFuActivityTipUI/MyRank2/Rank"));
			World.Click("KaiFuActivityTipUI/OkBtn");
			Assert.Null(World.UI(UIInfo.KaiFuActivityTipUI));
		}
		finally
		{
			World.Click(Root + "/CloseBtn");
		}
	}
}
