using Shark;
using Xunit;

// Realm / level seal, as the player reaches it: the HUD's seal button (LevelSeal, 422) shows the world seal the server
// sent on entering the world; its go button opens the seal copy scene entry (424), whose challenge asks the server
// for the copy scene (CG_RequestGoToCopyScene) and the server moves the role there.
[Collection("network")]
public class P7RealmTests
{
	const string SealBtn = "UI_MainUI/TopLeft/PlayerInfoUI/Level/SealBtn";

	static void BackToCity()
	{
		// the copy scene's own load ends first (its end closes the loading window that a second load would run in)
		World.RunUntil(() => !LoadingWindow.IsLoading, 30);
		World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		World.Enter();
	}

	[Fact]
	public void TheSealButtonShowsTheSealAndItsCopySceneEntersTheCopyScene()
	{
		World.Enter();
		World.Click(SealBtn);
		Assert.NotNull(World.WaitUI(UIInfo.LevelSeal));
		Assert.Equal(StrDictionary.GetClientDictionaryString(16530), World.Label("LevelSeal/UICommonTitle/Title"));
		Assert.Contains("60", World.Label("LevelSeal/Tips/Tips"));
		Assert.NotEqual("", World.Label("LevelSeal/Time/SealTime"));

		World.Click("LevelSeal/Btn");
		Assert.NotNull(World.WaitUI(UIInfo.LevelSealCopySceneEnterPanelLogic));
		Assert.Null(World.UI(UIInfo.LevelSeal));
		Assert.Equal("封印之地·传说", World.Label("LevelSealCopySceneEnterPanelLogic/Info/Name"));
		Assert.Equal("3/3", World.Label("LevelSealCopySceneEnterPanelLogic/Info/CountLimit"));

		World.Click("LevelSealCopySceneEnterPanelLogic/Btn3");
		// the role is under the seal's level: the myth copy scene
		Assert.Contains("\"CopySceneId\":1402", World.Sent("CG_RequestGoToCopyScene"));
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1402 && World.Find("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/MapBtn/SceneName") != null
				&& World.Label("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/MapBtn/SceneName") == "封印之地·史诗", 30));
		}
		finally
		{
			BackToCity();
		}
	}

	[Fact]
	public void WithTodaysTriesUsedTheChallengeShowsItsTipAndAsksNothing()
	{
		World.Enter();
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.ERefreshType_Day);
		World.Send("GC_Sync_MD {\"m_nIdx\":200,\"m_nData\":" + (today * 100 + 3) + "}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(200) == today * 100 + 3));
		try
		{
			World.Click(SealBtn);
			World.WaitUI(UIInfo.LevelSeal);
			World.Click("LevelSeal/Btn");
			Assert.NotNull(World.WaitUI(UIInfo.LevelSealCopySceneEnterPanelLogic));
			Assert.Equal("0/3", World.Label("LevelSealCopySceneEnterPanelLogic/Info/CountLimit"));
			World.Drain();
			World.Click("LevelSealCopySceneEnterPanelLogic/Btn3");
			Assert.True(World.TipShown(16522));
			Assert.DoesNotContain(World.SentDuring(0.5), l => l.StartsWith("CG_RequestGoToCopyScene"));
			World.Click("LevelSealCopySceneEnterPanelLogic/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.LevelSealCopySceneEnterPanelLogic) == null));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":200,\"m_nData\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(200) == 0));
		}
	}

	// The tries used up on an earlier day (2026-01-01) count for nothing today: the entry shows them whole and its
	// challenge is sent.
	[Fact]
	public void TriesUsedOnAnEarlierDayDoNotStopTheChallenge()
	{
		World.Enter();
		World.Send("GC_Sync_MD {\"m_nIdx\":200,\"m_nData\":26010103}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(200) == 26010103));
		try
		{
			World.Click(SealBtn);
			World.WaitUI(UIInfo.LevelSeal);
			World.Click("LevelSeal/Btn");
			Assert.NotNull(World.WaitUI(UIInfo.LevelSealCopySceneEnterPanelLogic));
			Assert.Equal("3/3", World.Label("LevelSealCopySceneEnterPanelLogic/Info/CountLimit"));
			World.Drain();
			World.Click("LevelSealCopySceneEnterPanelLogic/Btn3");
			Assert.Contains("\"CopySceneId\":1402", World.Sent("CG_RequestGoToCopyScene"));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":200,\"m_nData\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(200) == 0));
			BackToCity();
		}
	}
}
