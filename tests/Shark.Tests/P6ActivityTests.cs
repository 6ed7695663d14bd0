using Shark;
using UnityEngine;
using Xunit;

// Activity hall (142) from the HUD's top-right menu: its activity page (sub-panel 2601) lists the activity kinds of
// FB_ActivityType and the day's activities of the selected kind (FB_ActivityBase), with the role's counts; an
// activity's join button takes its round mission; the activity points' chests; an activity's tip, the week plan and the step rewards.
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

			// an activity's tip (144): its introduction and rewards; the week plan (209): 通山寺比武 every day at 20:00, its tip
			World.Click(Page + "ItemScrollView/Grid/ActivityItem(Clone)[2]");
			World.WaitUI(UIInfo.PopTipActivity);
			Assert.Equal("强化石,经验丹", World.Label("PopTipActivity/GiftInfo"));
			Assert.Equal("20級", World.Label("PopTipActivity/JoinLimit"));
			Assert.Equal(2, World.Find("PopTipActivity/ScrollView/Grid").transform.childCount);
			World.Click("PopTipActivity/CloseBtn");
			World.Click(Page + "WeekPlan");
			World.WaitUI(UIInfo.WeekPlanUI);
			Assert.Equal("20:00", World.Label("WeekPlanUI/Times/3"));
			Transform cell = World.Find("WeekPlanUI/Labels").transform.GetChild(5 * 6 + 3);
			Assert.Equal("通山寺比武", cell.GetComponent<UILabel>().text);
			cell.gameObject.SendMessage("OnClick");
			World.WaitUI(UIInfo.PopTipActivity);
			Assert.Equal("每日20:00-20:30", World.Label("PopTipActivity/Time"));
			UIManager.CloseUI(UIInfo.PopTipActivity);
			UIManager.CloseUI(UIInfo.WeekPlanUI);

			// the step rewards (378): the group's five tiers; with every group done (mission data 222 at 3) the code's tip
			World.Click(Page + "RightDown/StepReward");
			World.WaitUI(UIInfo.ActivityStepRewardUILogic);
			Assert.Equal("40活跃", World.Label("ActivityStepRewardUILogic/Grid/1/Point"));
			World.Click("ActivityStepRewardUILogic/CloseBtn");
			World.Send("GC_Sync_MD {\"m_nIdx\":222,\"m_nData\":3}");
			World.Click(Page + "RightDown/StepReward");
			Assert.True(World.TipShown(1802));
			Assert.Null(World.UI(UIInfo.ActivityStepRewardUILogic));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":222,\"m_nData\":0}");
			UIManager.CloseUI(UIInfo.PopTipActivity);
			UIManager.CloseUI(UIInfo.WeekPlanUI);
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

	// 奇遇储宝 (the hall's second tab): 世界首领, left undone twice, opens the find of more than once (FindTwicePanel 214) on
	// its count and price; its OK sends CG_RewardType 11 with the count and the server takes the finds
	[Fact]
	public void AFindOfTwoOpensTheCountAndSendsIt()
	{
		World.Enter();
		World.Click(Menu);
		World.WaitUI(UIInfo.ActivityUI);
		try
		{
			World.Click("ActivityUI/Tabs/Grid/Tab(Clone)[2]");
			Assert.True(World.RunUntil(() => World.Find("ActivityUI/FindRewardPanel/Activity/ScrollView/Grid/1/FindBtn") != null));
			World.Click("ActivityUI/FindRewardPanel/Activity/ScrollView/Grid/1/FindBtn");
			World.WaitUI(UIInfo.FindTwicePanel);
			Assert.Equal("世界首领可找回2次", World.Label("FindTwicePanel/Top"));
			World.RunFrames(2);
			Assert.Equal("花费：[5FFFB9ff]800[-]元宝", World.Label("FindTwicePanel/Money"));
			World.Click("FindTwicePanel/OKBtn");
			Assert.Contains("\"nParam2\":2,\"nParam3\":2", World.Sent("CG_RewardType"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)752) == 0));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":752,\"m_nData\":102}");
			UIManager.CloseUI(UIInfo.FindTwicePanel);
			World.Click("ActivityUI/UICommonTitle/Close");
		}
	}
}
