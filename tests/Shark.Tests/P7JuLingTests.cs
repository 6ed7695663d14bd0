using Shark;
using Xunit;

// 聚灵塔 (dungeon): the server's limited-activity broadcast (FB_LimitActivityBroadcast 1015) brings up the HUD's notice, whose
// go (FB_ActivityBase 1015: SearchType 0, UIID 367) opens the tower (JuLingCopySceneEnterPanel) on the attack tower: its
// nine floors, the next (floor 3, mission data 312) lit; a floor opens its tip (518), whose challenge sends
// CG_RequestJuLingChallenge and the server moves the role into the tower; inside it a challenge shows its tip.
[Collection("network")]
public class P7JuLingTests
{
	const string Go = "UI_MainUI/Bottom/PreActivityUI/Activity/Padding/TweenRoot/Bottom/GoBtn";
	const string Tower = "JuLingCopySceneEnterPanel/";

	static void Open()
	{
		World.Send("GC_SystemBroadcastMsg {\"SystemType\":22,\"ParamList\":[\"1015\"]}");
		Assert.True(World.RunUntil(() => World.Find(Go) != null));
		World.Click(Go);
		World.WaitUI(UIInfo.JuLingCopySceneEnterPanel);
		World.Drain();
	}

	[Fact]
	public void TheNoticeOpensTheTowerWhoseFloorsChallengeGoesIn()
	{
		World.Enter();
		try
		{
			Open();
			Assert.Equal("聚魂塔·第一章", World.Label(Tower + "Title"));
			Assert.Equal("今日次数：[5fffb9]0/3", World.Label(Tower + "Count"));
			Assert.Equal("第三层", World.Label(Tower + "ScrollView/Grid/JuLingItem[3]/Name"));
			World.Click(Tower + "ScrollView/Grid/JuLingItem[3]");
			World.WaitUI(UIInfo.TipJulingEnter);
			Assert.Equal("通关条件：战力达到15000", World.Label("TipJulingEnter/Desc0"));
			World.Click("TipJulingEnter/ChallengeBtn");
			Assert.Contains("\"JuLingType\":1", World.Sent("CG_RequestJuLingChallenge"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1101 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.RunFrames(10);
			// inside the tower the notice's tower (its second page, 聚罪塔) refuses another challenge
			CEventManager.Instance.FireEvent(EEventType.Event_LimitActivityTimeOutReset);
			Open();
			World.Click(Tower + "Pages/1");
			Assert.Equal("聚罪塔·第一章", World.Label(Tower + "Title"));
			World.Click(Tower + "ScrollView/Grid/JuLingItem[1]");
			World.WaitUI(UIInfo.TipJulingEnter);
			World.Click("TipJulingEnter/ChallengeBtn");
			Assert.True(World.TipShown(9870701));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestJuLingChallenge"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipJulingEnter);
			UIManager.CloseUI(UIInfo.JuLingCopySceneEnterPanel);
			CEventManager.Instance.FireEvent(EEventType.Event_LimitActivityTimeOutReset);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":1,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	// 魔夺洞府: the limited-activity broadcast 80 (FB_ActivityBase 80, UIID 301) opens MoDuoDSLogic: the copy scene 957's
	// rewards, tries, type, time and level; at the role's level 35 the team entry (it asks 60) shows its tip; the auto
	// match opens the team window's platform (125).
	[Fact]
	public void TheNoticeOpensMoDuoWhoseTeamEntryChecksTheLevel()
	{
		const string Go = "UI_MainUI/Bottom/PreActivityUI/Activity/Padding/TweenRoot/Bottom/GoBtn";
		World.Enter();
		try
		{
			World.Send("GC_SystemBroadcastMsg {\"SystemType\":22,\"ParamList\":[\"80\"]}");
			Assert.True(World.RunUntil(() => World.Find(Go) != null));
			World.Click(Go);
			World.WaitUI(UIInfo.MoDuoDSLogic);
			Assert.Equal("1/1", World.Label("MoDuoDSLogic/Info/Count"));
			Assert.Equal("60", World.Label("MoDuoDSLogic/Info/Level"));
			Assert.Equal("每日全天开放", World.Label("MoDuoDSLogic/Info/Time"));
			Assert.Equal(3, World.Find("MoDuoDSLogic/Reward/ScrollView/Grid").transform.childCount);
			World.Drain();
			World.Click("MoDuoDSLogic/TeamBtn");
			Assert.True(World.TipShown(1671018));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToCopyScene"));
			World.Click("MoDuoDSLogic/AutoBtn");
			World.WaitUI(UIInfo.TeamRootUI);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.MoDuoDSLogic);
			UIManager.CloseUI(UIInfo.TeamRootUI);
			CEventManager.Instance.FireEvent(EEventType.Event_LimitActivityTimeOutReset);
			World.Enter();
		}
	}
}
