using Shark;
using UnityEngine;
using Xunit;

// The operation activity window (153) from the minimap's welfare button: its tabs (FB_OperationActivityList), the level
// gifts with the server's counts, a claim, and the festival tab's festivals (FB_SYHFestivalActivityList).
[Collection("network")]
public class P6OperationActivityTests
{
	const string Root = "OperationActivityUILogic";

	static Transform Open()
	{
		World.Enter();
		World.Send("GC_Sync_MD {\"m_nIdx\":339,\"m_nData\":0}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/FuLiBtn");
		World.WaitUI(UIInfo.OperationActivityUILogic);
		Transform tabs = World.Find(Root + "/Left/ScrollView/Grid").transform;
		Assert.Equal("等级礼包", World.Label(tabs.GetChild(0).gameObject, "Name"));
		Assert.Equal("节日活动", World.Label(tabs.GetChild(1).gameObject, "Name"));
		// the level tab asks the server's counts: tier 2 (level 50) has 60 of 100 left
		World.Click(tabs.GetChild(0).gameObject, "");
		World.Sent("CG_OpenLevelGiftPanel_Ask");
		Transform grid = World.Find(Root + "/Common/ScrollView/Grid").transform;
		Assert.True(World.RunUntil(() => World.Label(grid.GetChild(1).gameObject, "Limit").Contains("60")));
		return grid;
	}

	[Fact]
	public void TheMinimapsWelfareButtonOpensTheLevelGiftsAndFestivals()
	{
		Transform grid = Open();
		try
		{
			Assert.Equal("30", World.Label(grid.GetChild(0).gameObject, "Level"));
			World.Click(grid.GetChild(0).gameObject, "CanOpen");
			Assert.Contains("\"Type\":3", World.Sent("CG_RewardType"));
			Assert.True(World.RunUntil(() => grid.GetChild(0).Find("Opened").gameObject.activeSelf));
			// the festival tab: today's two festivals and the coming-soon cell; going to one closes the window
			World.Click(World.Find(Root + "/Left/ScrollView/Grid").transform.GetChild(1).gameObject, "");
			Transform fest = World.Find(Root + "/Festival/ScrollView/Grid").transform;
			Assert.Equal("冬至祭", World.Label(fest.GetChild(0).gameObject, "Festival/Name"));
			Assert.Equal("元旦庆典", World.Label(fest.GetChild(1).gameObject, "Festival/Name"));
			Assert.True(fest.GetChild(2).Find("Futrue").gameObject.activeSelf);
			World.Click(fest.GetChild(0).gameObject, "Festival/GoRewardBtn");
			Assert.Null(World.UI(UIInfo.OperationActivityUILogic));
			Assert.True(GameManager.gameManager.AutoSearch.IsAutoSearching);
		}
		finally
		{
			GameManager.gameManager.AutoSearch.Stop();
			if (World.Find(Root + "/Close") != null) World.Click(Root + "/Close");
		}
	}

	[Fact]
	public void ATierAboveTheLevelIsTipped()
	{
		Transform grid = Open();
		try
		{
			World.Click(grid.GetChild(1).gameObject, "CanOpen");
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_RewardType "));
			Assert.True(World.TipShown(8703));
		}
		finally
		{
			World.Click(Root + "/Close");
			Assert.Null(World.UI(UIInfo.OperationActivityUILogic));
		}
	}
}
