using Shark;
using Xunit;

// 节日签到二: while GC_ServerConfig's FestivalSignInStart2/End2 run, the festival window (340) shows the second sign-in tab
// (sub-panel 1612, FestivalSignInLogicCopy): FB_SYHXianYuShengHuiBase 40's text and days (day 1 reached, day 2 not);
// claiming day 1 sends CG_TimeLimitActivity_Ask 40 and the server's bit marks it claimed.
[Collection("network")]
public class P6FestivalSignIn2Tests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/FestivalSignIn2";

	[Fact]
	public void TheSecondSignInClaimsADay()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		int claimed = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SYHXianYuShengHui_Bonus_Get);
		try
		{
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/FestivalSignIn2");
			Assert.True(World.RunUntil(() => World.Find(Page + "/Panel/ScrollView/Grid") != null));
			Assert.Equal("节日签到二：活动期间每天登录领取好礼", World.Label(Page + "/Desc"));
			var days = World.Find(Page + "/Panel/ScrollView/Grid").transform;
			Assert.Equal(2, days.childCount);
			Assert.Equal("第2天", World.Label(days.GetChild(1).gameObject, "Desc"));
			Assert.True(days.GetChild(1).Find("NoLingQu").gameObject.activeSelf);
			World.Drain();
			World.Click(days.GetChild(0).gameObject, "LingQuBtn");
			string sent;
			do sent = World.Sent("CG_TimeLimitActivity_Ask"); while (!sent.Contains("\"TimeLimitActivityId\":40"));
			Assert.Contains("\"SelectIndex\":1", sent);
			Assert.True(World.RunUntil(() => days.GetChild(0).Find("YiLingQu").gameObject.activeSelf));
		}
		finally
		{
			World.Click("XianYuMainPanel/Close");
			World.Send("GC_Sync_MD {\"m_nIdx\":161,\"m_nData\":" + claimed + "}");
		}
	}
}
