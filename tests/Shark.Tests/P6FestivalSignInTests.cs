using Shark;
using Xunit;

// 节日签到: while the server's festival sign-in runs (GC_ServerConfig's SignInActivityBaseId 1004 and its times) the
// activity menu opens the festival window (340) on its sign-in tab: the days of FB_SYHXianYuShengHuiAward with their
// rewards, days 1-2 reached (mission data 206), day 3 not yet; claiming day 1 sends CG_TimeLimitActivity_Ask 4 and the
// server's claimed bits (208) mark it claimed.
[Collection("network")]
public class P6FestivalSignInTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/FestivalSignInLogic";

	[Fact]
	public void TheMenusFestivalSignInShowsTheDaysAndClaimsOne()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Page + "/Panel/ScrollView/Grid") != null));
			var grid = World.Find(Page + "/Panel/ScrollView/Grid").transform;
			Assert.Equal(3, grid.childCount);
			Assert.Equal("节日期间每天登录即可领取签到好礼", World.Label(Page + "/Desc"));
			Assert.Equal("第2天", World.Label(grid.GetChild(1).gameObject, "Desc"));
			Assert.Equal(2, grid.GetChild(1).Find("Grid").childCount);
			Assert.True(grid.GetChild(2).Find("NoLingQu").gameObject.activeSelf);
			Assert.False(grid.GetChild(2).Find("LingQuBtn").gameObject.activeSelf);
			World.Click(Page + "/Panel/ScrollView/Grid/SignItem/LingQuBtn");
			string sent;
			do sent = World.Sent("CG_TimeLimitActivity_Ask"); while (!sent.Contains("\"TimeLimitActivityId\":4"));
			Assert.Contains("\"SelectIndex\":1", sent);
			Assert.True(World.RunUntil(() => grid.GetChild(0).Find("YiLingQu").gameObject.activeSelf));
			Assert.False(grid.GetChild(0).Find("LingQuBtn").gameObject.activeSelf);
			Assert.True(grid.GetChild(1).Find("LingQuBtn").gameObject.activeSelf);
		}
		finally
		{
			World.Click("XianYuMainPanel/Close");
		}
		Assert.Null(World.UI(UIInfo.XianYuMainPanel));
	}
}
