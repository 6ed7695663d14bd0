using Shark;
using Xunit;

// The server-open event (KaiFuActivityUI) from the top-right menu's 开服 (row 18): its rank tabs (FB_KaiFuPaiHang) ask
// their rank (CG_GetKaiFuPaiHang_Ask -> GC_UpdateKaiFuPaiHangRank); the ended level rank's chest is claimed
// (CG_GetKaiFuPaiHangReward_Ask), a good of the discount shop (shop 800) bought; a VIP good and the recharge tab tip.
[Collection("network")]
public class P6KaiFuTests
{
	const string Root = "KaiFuActivityUI";
	const string Tabs = Root + "/Left/ScrollView/Grid/";

	static void OpenLevelRank()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/KaiFu");
		World.WaitUI(UIInfo.KaiFuActivityUI);
		Assert.NotNull(World.Find(Root + "/BossFirstKill"));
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
		}
		finally
		{
			World.Click(Root + "/CloseBtn");
		}
	}
}
