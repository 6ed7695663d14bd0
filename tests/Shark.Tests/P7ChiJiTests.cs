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

	// The match found: the server moves the role into scene 600, whose HUD layer (KuaFuChiJiMainUI, 446) shows the players
	// alive by group and the role's kills; the server's end opens ChiJiEndUI (442), whose exit leaves (CG_OptOnCSEnd).
	[Fact]
	public void TheMatchGoesIntoTheBattleWhoseHudAndEndShow()
	{
		const string Hud = "UI_MainUI/Top/TargetChiJi/";
		World.Enter();
		try
		{
			EnterScene(1402);
			Open();
			World.Click("ChiJiMainUI/MatchPanel/MatchBtn");
			World.Sent("CG_ChiJiMatch_Ask");
			Close();
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 600 && World.UI(UIInfo.LoadingWindow) == null, 30));
			// the role as the server creates it in the battle: the main player's start lays the HUD out for scene 600
			World.Send("GC_CREATE_PLAYER {\"serverId\":1,\"guid\":100001,\"sceneInst\":5,\"sceneClass\":600,\"dataId\":1,\"posX\":10.0,\"posZ\":20.0,\"name\":\"Lanxi\",\"nMenPai\":20,\"nLevel\":35}");
			Assert.True(World.RunUntil(() => World.Find("UI_MainUI/Top/TargetChiJi") != null));

			World.Send("GC_InitChiJiPlayerList {\"PlayerGuid\":[100001,100002,100003,100004,100005,100006],\"PlayerName\":[\"Lanxi\",\"Mobai\",\"Qingfeng\",\"A\",\"B\",\"C\"],\"PlayerCombatPower\":[1,1,1,1,1,1],\"PlayerWorldName\":[\"S1\",\"S1\",\"S1\",\"S1\",\"S1\",\"S1\"],\"PlayerKillNum\":[2,0,0,0,0,0],\"PlayerIsDie\":[false,false,true,false,false,false],\"PlayerIsRuMo\":[false,false,false,false,false,false]}");
			Assert.True(World.RunUntil(() => World.Label(Hud + "MainUI/KillNum") == "2"));
			Assert.Equal("4", World.Label(Hud + "MainUI/LabelList/1"));
			Assert.Equal("1", World.Label(Hud + "MainUI/LabelList/2"));
			// the HUD's rank button opens the rank (450): the alive first, the role's own place
			World.Click(Hud + "MainUI/RankPanel/RankBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ChiJiRankUI));
			UnityEngine.Transform rows = World.Find("ChiJiRankUI/RankPanel/Grid").transform;
			Assert.Equal(6, rows.childCount);
			Assert.Equal("Lanxi", World.Label(rows.GetChild(0).gameObject, "Name"));
			Assert.Equal("Qingfeng", World.Label(rows.GetChild(5).gameObject, "Name"));
			Assert.Equal("1", World.Label("ChiJiRankUI/RankPanel/MyRank/Label"));
			World.Find("ChiJiRankUI/CloseSprite").SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ChiJiRankUI) == null));
			// the server's next poison circle (FB_ChiJiBase 1); the HUD's map button opens the map (449): the scene and the circle
			World.Send("GC_UpdateChiJiSuoQuan {\"NowQuanId\":0,\"NextQuanId\":1,\"ServerTime\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.ChiJiNextQuanId == 1));
			World.Click(Hud + "MainUI/MapPanel/MapBtn");
			Assert.NotNull(World.WaitUI(UIInfo.KuaFuChiJiMapPanel));
			Assert.Equal("赤绝峡谷", World.Label("KuaFuChiJiMapPanel/Title"));
			Assert.NotNull(World.Find("KuaFuChiJiMapPanel/Zone/Map/Quan/Quan_2"));
			World.Find("KuaFuChiJiMapPanel/CloseBtn").SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.KuaFuChiJiMapPanel) == null));
			// with a scene effect shown by the server, the circle now (FB_ChiJiBase 1) stands at its centre and radius on
			// its own root: the scene effects stay where they were
			World.Send("GC_ShowScencGuidEffect {\"EffectIds\":[3000]}");
			Assert.True(World.RunUntil(() => World.Find("SceneEffect") != null));
			UnityEngine.Transform effects = World.Find("SceneEffect").transform;
			UnityEngine.Vector3 at = effects.position;
			World.Send("GC_UpdateChiJiSuoQuan {\"NowQuanId\":1,\"NextQuanId\":1,\"ServerTime\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.ChiJiNowQuanId == 1));
			Assert.Equal(at, effects.position);
			Assert.Equal(UnityEngine.Vector3.one, effects.localScale);
			UnityEngine.Transform circle = World.Find("ChiJiSceneEffect").transform;
			Assert.Equal(128f, circle.position.x);
			Assert.Equal(128f, circle.position.z);
			Assert.Equal(UnityEngine.Vector3.one * 100f, circle.localScale);

			World.Send("GC_ShowChiJiEndPanel {\"Stage\":1,\"StartTime\":0,\"KillNum\":2,\"Rank\":4,\"bFlag\":false}");
			Assert.NotNull(World.WaitUI(UIInfo.ChiJiEndUI));
			Assert.True(World.RunUntil(() => World.Label("ChiJiEndUI/Rank/Value") == "4"));
			Assert.Equal("2", World.Label("ChiJiEndUI/Kill"));
			Assert.Equal("6", World.Label("ChiJiEndUI/PeopleCount"));
			// the rank's band (FB_ChiJiRewardBase 2-10) names its judgement
			Assert.Equal("表现出色，再接再厉！", World.Label("ChiJiEndUI/Info"));
			World.Click("ChiJiEndUI/ExitBtn");
			World.Sent("CG_OptOnCSEnd");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			Close();
			UIManager.CloseUI(UIInfo.ChiJiEndUI);
			UIManager.CloseUI(UIInfo.ChiJiRankUI);
			UIManager.CloseUI(UIInfo.KuaFuChiJiMapPanel);
			if (GameManager.gameManager.RunningScene != 10)
			{
				EnterScene(10);
			}
			World.Enter();
		}
	}

	// In the battle's map (449), in a team: the server's answer to the map's teammate-position ask shows the teammate's point;
// out of the team, the next answer hides it.
	[Fact]
	public void InATeamTheMapShowsTheTeammatesPoint()
	{
		const string Points = "KuaFuChiJiMapPanel/Zone/Map/Teamers/TeamerPoint_0/";
		World.Enter();
		try
		{
			EnterScene(1402);
			Open();
			World.Click("ChiJiMainUI/MatchPanel/MatchBtn");
			Close();
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 600 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Send("GC_CREATE_PLAYER {\"serverId\":1,\"guid\":100001,\"sceneInst\":5,\"sceneClass\":600,\"dataId\":1,\"posX\":10.0,\"posZ\":20.0,\"name\":\"Lanxi\",\"nMenPai\":20,\"nLevel\":35}");
			World.Send("GC_InitChiJiPlayerList {\"PlayerGuid\":[100001,100009],\"PlayerName\":[\"Lanxi\",\"Yunhe\"],\"PlayerCombatPower\":[1,1],\"PlayerWorldName\":[\"S1\",\"S1\"],\"PlayerKillNum\":[0,0],\"PlayerIsDie\":[false,false],\"PlayerIsRuMo\":[false,false]}");
			Assert.True(World.RunUntil(() => World.Find("UI_MainUI/Top/TargetChiJi/MainUI/MapPanel/MapBtn") != null));
			World.Send("GC_JoinTeam {\"TeamId\":12,\"LeaderGuid\":100009,\"TargetId\":0,\"MinLimit\":1,\"MaxLimit\":400,\"AutoMatch\":false,\"TeamShipId\":0,\"TeamMemData\":[{\"UserGuid\":100001,\"UserName\":\"Lanxi\",\"Level\":35,\"MenPai\":10,\"VipLvl\":0,\"SceneClassId\":600,\"SceneInstId\":5,\"OnLine\":true,\"CombatPower\":12000,\"Sex\":1},{\"UserGuid\":100009,\"UserName\":\"Yunhe\",\"Level\":40,\"MenPai\":30,\"VipLvl\":2,\"SceneClassId\":600,\"SceneInstId\":5,\"OnLine\":true,\"CombatPower\":15000,\"Sex\":1}]}");
			World.Click("UI_MainUI/Top/TargetChiJi/MainUI/MapPanel/MapBtn");
			Assert.NotNull(World.WaitUI(UIInfo.KuaFuChiJiMapPanel));
			World.Sent("CG_RequestTeamerPosits");
			World.Send("GC_RetTeamerPosits {\"Data\":[{\"UserGuid\":100009,\"IsLeader\":false,\"SceneId\":600,\"X\":30.0,\"Z\":40.0}]}");
			Assert.True(World.RunUntil(() => World.Find(Points + "NormalTeamerIcon") != null && World.Find(Points + "LeaderTeamerIcon") == null));
			// out of the team, the next answer hides it
			World.Send("GC_DismissTeam {}");
			World.Send("GC_RetTeamerPosits {\"Data\":[{\"UserGuid\":100009,\"IsLeader\":false,\"SceneId\":600,\"X\":30.0,\"Z\":40.0}]}");
			Assert.True(World.RunUntil(() => World.Find(Points + "NormalTeamerIcon") == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.KuaFuChiJiMapPanel);
			World.Send("GC_DismissTeam {}");
			EnterScene(10);
			World.Enter();
		}
	}
}
