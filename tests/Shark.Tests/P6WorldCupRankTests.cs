/*
 * Both tests enter the world, wait for the activity menu to show the World Cup entry and open the
 * main window, and close it in a finally block so a failed assertion does not leave the window
 * open for later tests in the same collection.
 */
using Shark;
using Xunit;

// 世界杯 (WorldCupMainUI 362): its rank tab (3) asks CG_RequestWorldCupData 3; the server's GC_WorldCupRank_Ret fills
// the twenty places (the players ranked, then 虚位以待) and the player's own place, points and rewards. The credit shop's
// RewardBtn opens the tiers' rewards (WorldCupRewardUI 364) that the shop's data brought.
[Collection("network")]
public class P6WorldCupRankTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/WorldCup";
	const string Rank = "WorldCupMainUI/Rank";

	[Fact]
	public void TheWorldCupRankListsThePlayers()
	{
		World.Enter();
		// The entry exists only once the activity menu is built, so clicking before this wait
		// could miss it.
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.WorldCupMainUI);
		try
		{
			World.Click("WorldCupMainUI/Tabs/RankTab");
			Assert.Contains("\"Type\":3", World.Sent("CG_RequestWorldCupData"));
			// Waiting on the own-rank label waits for the server's rank reply; the reads below
			// assume it has arrived.
			Assert.True(World.RunUntil(() => World.Label(Rank + "/MyRank") == "第2名"));
			Assert.Equal("300", World.Label(Rank + "/MyPoint"));
			Assert.NotNull(World.Find(Rank + "/MyReward2"));
			var grid = World.Find(Rank + "/ScrollView/Grid").transform;
			// The list always has twenty rows; rows past the ranked players are empty places.
			Assert.Equal(20, grid.childCount);
			Assert.Equal("Qingyue", World.Label(grid.GetChild(0).gameObject, "Name"));
			Assert.Equal("第1名", World.Label(grid.GetChild(0).gameObject, "Rank"));
			Assert.Equal("虚位以待", World.Label(grid.GetChild(3).gameObject, "Name"));
			Assert.Equal("--", World.Label(grid.GetChild(3).gameObject, "Point"));
		}
		finally
		{
			World.Click("WorldCupMainUI/CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.WorldCupMainUI));
	}

	[Fact]
	public void TheCreditShopShowsTheRankRewards()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.WorldCupMainUI);
		try
		{
			World.Click("WorldCupMainUI/Tabs/CreditShopTab");
			// The request's type is not checked here.
			World.Sent("CG_RequestWorldCupData");
			Assert.True(World.RunUntil(() => World.Find("WorldCupMainUI/CreditShop/ScrollView/Grid/ShopItem") != null));
			World.Click("WorldCupMainUI/CreditShop/RewardBtn");
			var grid = World.WaitUI(UIInfo.WorldCupRewardUI).transform.Find("ScrollView/Grid");
			// The last of the three tiers covers places 6 to 20.
			Assert.Equal(3, grid.childCount);
			Assert.Equal("冠军", World.Label(grid.GetChild(0).gameObject, "Special1"));
			Assert.Equal("第6-20名奖励", World.Label(grid.GetChild(2).gameObject, "Normal"));
			World.Click("WorldCupRewardUI/CloseBtn");
			Assert.Null(World.UI(UIInfo.WorldCupRewardUI));
		}
		finally
		{
			World.Click("WorldCupMainUI/CloseBtn");
		}
	}
}
