using Shark;
using Xunit;

// 合服签到: while the server's merge sign-in runs (GC_ServerConfig's MergeSignIn times) the activity menu's 1013 opens the
// merge events window (280) on its sign-in page: the days of FB_SYHXianYuShengHuiAward 10101-10103, days 1-2 reached
// (mission data 351); claiming day 1 sends CG_TimeLimitActivity_Ask 10101 and the server's claimed bits (350) mark it.
[Collection("network")]
public class P6MergeSignInTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/MergeActivity";
	const string Page = "MergeActivityPanel/PanelContainer/MergeSignIn";

	[Fact]
	public void TheMenusMergeEventsShowTheSignInDaysAndClaimOne()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.MergeActivityPanel);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Page + "/Panel/ScrollView/Grid") != null));
			var grid = World.Find(Page + "/Panel/ScrollView/Grid").transform;
			Assert.Equal(3, grid.childCount);
			Assert.Equal("合服期间每天登录即可领取签到好礼", World.Label(Page + "/Desc"));
			Assert.Equal("第1天", World.Label(grid.GetChild(0).gameObject, "Desc"));
			Assert.True(grid.GetChild(2).Find("NoLingQu").gameObject.activeSelf);
			World.Click(Page + "/Panel/ScrollView/Grid/SignItem/LingQuBtn");
			string sent;
			do sent = World.Sent("CG_TimeLimitActivity_Ask"); while (!sent.Contains("\"TimeLimitActivityId\":10101"));
			Assert.Contains("\"SelectIndex\":1", sent);
			// day 1 claimed: it moves last, marked
			Assert.True(World.RunUntil(() => grid.GetChild(2).Find("YiLingQu").gameObject.activeSelf));
			Assert.Equal("第1天", World.Label(grid.GetChild(2).gameObject, "Desc"));
			Assert.True(grid.GetChild(0).Find("LingQuBtn").gameObject.activeSelf);
		}
		finally
		{
			World.Click("MergeActivityPanel/Close");
		}
		Assert.Null(World.UI(UIInfo.MergeActivityPanel));
	}
}
