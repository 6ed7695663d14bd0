using Shark;
using Xunit;

// 赤绝峡谷 (chiji, the battle royale), as far as the tree goes: the server's limited-activity broadcast (ESMT_LimitActivity,
// FB_LimitActivityBroadcast 63) brings up the HUD's notice, whose go button opens ChiJiMainUI (439, FB_ActivityBase 63's
// SearchType 18): the activity's time, tries and level, and the rank rewards (FB_ChiJiRewardBase); out of town the
// match sends CG_ChiJiMatch_Ask (the tree has no reply for it); in a town it shows its tip.
[Collection("network")]
public class P7ChiJiTests
{
	const string Go = "UI_MainUI/Bottom/PreActivityUI/Activity/Padding/TweenRoot/Bottom/GoBtn";

	static void Open()
	{
		World.Send("GC_SystemBroadcastMsg {\"SystemType\":22,\"ParamList\":[\"63\"]}");
		Assert.True(World.RunUntil(() => World.Find(Go) != null));
		World.Click(Go);
		World.WaitUI(UIInfo.ChiJiMainUI);
		World.Drain();
	}

	static void Close()
	{
		UIManager.CloseUI(UIInfo.ChiJiMainUI);
		CEventManager.Instance.FireEvent(EEventType.Event_LimitActivityTimeOutReset);
	}

	static void EnterScene(int scene)
	{
		World.Send("GC_ENTER_SCENE {\"sceneclass\":" + scene + ",\"sceneinst\":1,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == scene && World.UI(UIInfo.LoadingWindow) == null, 30));
		World.RunFrames(10);
	}

	[Fact]
	public void TheActivityNoticeOpensChiJiWhoseMatchIsSentOutOfTown()
	{
		World.Enter();
		try
		{
			EnterScene(1402);
			Open();
			Assert.Equal("每日全天", World.Label("ChiJiMainUI/MatchPanel/Time"));
			Assert.Equal("3", World.Label("ChiJiMainUI/MatchPanel/Count"));
			Assert.Equal("30以上", World.Label("ChiJiMainUI/MatchPanel/Level"));
			World.Click("ChiJiMainUI/Tabs/RewardBtn");
			Assert.Equal("第2-10名", World.Label("ChiJiMainUI/RewardPanel/1/Title"));
			World.Click("ChiJiMainUI/Tabs/MatchBtn");
			World.Click("ChiJiMainUI/MatchPanel/MatchBtn");
			World.Sent("CG_ChiJiMatch_Ask");
		}
		finally
		{
			Close();
			EnterScene(10);
			World.Enter();
		}
	}

	[Fact]
	public void InTownTheMatchShowsItsTip()
	{
		World.Enter();
		try
		{
			Open();
			World.Click("ChiJiMainUI/MatchPanel/MatchBtn");
			Assert.True(World.TipShown(11003));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_ChiJiMatch_Ask"));
		}
		finally
		{
			Close();
		}
	}
}
