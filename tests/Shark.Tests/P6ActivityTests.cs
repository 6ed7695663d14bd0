using Shark;
using UnityEngine;
using Xunit;

// Activity hall (142) from the HUD's top-right menu: its activity page (sub-panel 2601) lists the activity kinds of
// FB_ActivityType and the day's activities of the selected kind (FB_ActivityBase), with the role's counts; an
// activity's join button takes its round mission; the activity points' chests.
[Collection("network")]
public class P6ActivityTests
{
	const string Menu = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity";
	const string Page = "ActivityUI/ActivityUILogic/";

	static GameObject Activity(int i)
	{
		return World.Find(Page + "ItemScrollView/Grid").transform.GetChild(i).gameObject;
	}

	[Fact]
	public void TheMenusActivityRowOpensTheDaysActivities()
	{
		World.Enter();
		World.Click(Menu);
		World.WaitUI(UIInfo.ActivityUI);
		try
		{
			// the kinds: daily (selected) and time-limited
			Transform kinds = World.Find(Page + "TypeScrollView/Grid").transform;
			Assert.Equal(2, kinds.childCount);
			Assert.Equal("日常活动", World.Label(kinds.GetChild(0).gameObject, "Name"));
			Assert.True(kinds.GetChild(0).Find("Select").gameObject.activeSelf);
			Assert.Equal("限时活动", World.Label(kinds.GetChild(1).gameObject, "Name"));
			// the daily activities, in their sort order, none joined today
			Assert.Equal(2, World.Find(Page + "ItemScrollView/Grid").transform.childCount);
			Assert.Equal("除魔任务", World.Label(Activity(0), "Name"));
			Assert.Equal("0/10", World.Label(Activity(0), "Count"));
			Assert.Equal("0/20", World.Label(Activity(0), "Num"));
			Assert.Equal("参加", World.Label(Activity(0), "CanJoinBtn/Label"));
			// without rounds or points: no limit
			Assert.Equal("野外挂机", World.Label(Activity(1), "Name"));
			Assert.Equal("不限次数", World.Label(Activity(1), "Count"));
			// the head and the off-line time's title: dictionary rows the page reads
			Assert.Equal("更多活动，敬请期待", World.Label(Page + "TopTitle"));
			Assert.Equal("离线挂机时间", World.Label(Page + "RightDown/OCTime/Title"));
		}
		finally
		{
			World.Click("ActivityUI/UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.ActivityUI));
	}

	[Fact]
	public void AnActivitysJoinButtonTakesItsRoundMissionOnce()
	{
		World.Enter();
		World.Click(Menu);
		World.WaitUI(UIInfo.ActivityUI);
		try
		{
			// 除魔任务: its round mission (1001) accepted, the hall closes as the role goes off with it
			World.Click(Activity(0), "CanJoinBtn");
			Assert.Contains("\"roundId\":1001", World.Sent("CG_MissionAccept"));
			Assert.Null(World.UI(UIInfo.ActivityUI));
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.MissionDict.ContainsKey(3)));
			// the mission held: joining again only tips
			World.Click(Menu);
			World.WaitUI(UIInfo.ActivityUI);
			World.Click(Activity(0), "CanJoinBtn");
			Assert.True(World.TipShown(8710));
		}
		finally
		{
			World.Send("GC_DelMission {\"missionId\":3}");
			if (World.UI(UIInfo.ActivityUI) != null)
			{
				World.Click("ActivityUI/UICommonTitle/Close");
			}
		}
	}

	[Fact]
	public void APointChestReachedIsClaimedAndOneBeyondShowsItsReward()
	{
		World.Enter();
		World.Click(Menu);
		World.WaitUI(UIInfo.ActivityUI);
		const string Gifts = Page + "RightDown/Gifts/";
		try
		{
			// 30 points today: the 20-point chest is claimed (marked at once), the 50-point one only shows its reward
			Assert.Equal("30", World.Label(Page + "RightDown/Active/Num"));
			Assert.Equal("20活跃", World.Label(Gifts + "Gift_1/Label"));
			World.Click(Gifts + "Gift_1");
			Assert.Contains("\"Type\":1", World.Sent("CG_CheckActivityNum"));
			Assert.True(World.Find(Gifts + "Gift_1/Mark").activeSelf);
			World.Click(Gifts + "Gift_2");
			Assert.NotNull(World.WaitUI(UIInfo.CommonItemTipsUI));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_CheckActivityNum "));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
			World.Click("ActivityUI/UICommonTitle/Close");
		}
	}
}
