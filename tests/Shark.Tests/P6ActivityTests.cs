using Shark;
using UnityEngine;
using Xunit;

// Activity hall (142) from the HUD's top-right menu: its activity page (sub-panel 2601) lists the activity kinds of
// FB_ActivityType and the day's activities of the selected kind (FB_ActivityBase), with the role's counts.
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
		}
		finally
		{
			World.Click("ActivityUI/UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.ActivityUI));
	}
}
