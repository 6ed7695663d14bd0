using Shark;
using UnityEngine;
using Xunit;

// Welfare hall (286) from the HUD's top-right menu: the role (level 35, below the sign-in's 60) lands on the level gift
// page, whose tiers come from FB_OperationActivityGift and the server's counts; a tier reached is claimed.
[Collection("network")]
public class P6WelfareTests
{
	const string Menu = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/FuLi";
	const string Grid = "FuLiPanel/MainPanelInfo/LevelGiftPanel/ScrollView/Grid";

	static GameObject OpenLevelGifts()
	{
		World.Enter();
		// no tier claimed yet (an earlier test of this process may have claimed one)
		World.Send("GC_Sync_MD {\"m_nIdx\":339,\"m_nData\":0}");
		World.Send("GC_Sync_MD {\"m_nIdx\":434,\"m_nData\":0}");
		World.Click(Menu);
		GameObject ui = World.WaitUI(UIInfo.FuLiPanel);
		World.Sent("CG_OpenLevelGiftPanel_Ask");
		Assert.True(World.RunUntil(() => World.Find(Grid) != null && World.Find(Grid).transform.childCount == 2));
		return ui;
	}

	static GameObject Tier(int i)
	{
		return World.Find(Grid).transform.GetChild(i).gameObject;
	}

	static void Close()
	{
		World.Click("FuLiPanel/Panel/Close");
		Assert.Null(World.UI(UIInfo.FuLiPanel));
	}

	[Fact]
	public void TheMenusWelfareRowOpensTheLevelGifts()
	{
		OpenLevelGifts();
		try
		{
			// the level gift tab selected, the sign-in tab hidden below its level
			Assert.NotNull(World.Find("FuLiPanel/Scrollview/Grid/Level/Active"));
			Assert.Null(World.Find("FuLiPanel/Scrollview/Grid/Sign"));
			// tier 1 (level 30): unlimited, its two gifts; tier 2 (level 50): 60 of 100 left
			Assert.Equal("30", World.Label(Tier(0), "Level"));
			Assert.Equal("不限量", World.Label(Tier(0), "Limit"));
			Assert.Equal(2, Tier(0).transform.Find("Gifts").childCount);
			Assert.Equal("50", World.Label(Tier(1), "Level"));
			Assert.Contains("60", World.Label(Tier(1), "Limit"));
			// tier 1 claimed: the request, then the server's claimed bits (mission data 339) and counts
			Assert.True(Tier(0).transform.Find("CanOpen").gameObject.activeSelf);
			World.Click(Tier(0), "CanOpen");
			Assert.Contains("\"Type\":3", World.Sent("CG_RewardType"));
			Assert.True(World.RunUntil(() => Tier(0).transform.Find("Opened").gameObject.activeSelf));
			Assert.False(Tier(0).transform.Find("CanOpen").gameObject.activeSelf);
		}
		finally
		{
			Close();
		}
	}

	[Fact]
	public void ATierAboveTheLevelIsNotClaimedButTipped()
	{
		OpenLevelGifts();
		try
		{
			// the level 50 tier's claim button (hidden at level 35): no request, the tip "level too low"
			World.Click(Tier(1), "CanOpen");
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_RewardType "));
			Assert.True(World.TipShown(8703));
		}
		finally
		{
			Close();
		}
	}

	[Fact]
	public void TheOnlineTabsReachedGiftIsClaimed()
	{
		OpenLevelGifts();
		const string Online = "FuLiPanel/MainPanelInfo/OnLineGiftPanel/ScrollView/Grid";
		try
		{
			World.Click("FuLiPanel/Scrollview/Grid/OnLine/UnActive");
			Assert.True(World.RunUntil(() => World.Find(Online) != null && World.Find(Online).transform.childCount == 2));
			// 15 minutes online: the 10-minute gift is ready, the 30-minute one counts down
			GameObject first = World.Find(Online).transform.GetChild(0).gameObject;
			GameObject second = World.Find(Online).transform.GetChild(1).gameObject;
			Assert.Equal("累计在线10分钟", World.Label(first, "AllTime"));
			Assert.True(first.transform.Find("ActivityBtn").gameObject.activeSelf);
			Assert.Equal("累计在线30分钟", World.Label(second, "AllTime"));
			Assert.True(second.transform.Find("TimeBtn").gameObject.activeSelf);
			Assert.StartsWith("1", World.Label(second, "TimeBtn/Time"));

			World.Click(first, "ActivityBtn/Bg");
			Assert.Contains("\"Type\":2", World.Sent("CG_RewardType"));
			// the claimed gift goes last, marked done
			Assert.True(World.RunUntil(() => World.Label(World.Find(Online).transform.GetChild(1).gameObject, "AllTime") == "累计在线10分钟"));
			Assert.True(World.Find(Online).transform.GetChild(1).Find("Done").gameObject.activeSelf);
		}
		finally
		{
			Close();
		}
	}
}
