using Shark;
using Xunit;

// The tower, as the player reaches it: the top-right menu's tower item opens TowerPanel (128) with the floors, the
// next floor (mission data 253: floor 103 cleared) selected, its monster, power and level; its challenge sends
// CG_RequestTower, the server's GC_CopySceneStart runs the countdown (129), which tells the server the client is ready
// (CG_ClientCopySceneReady), and the server moves the role into the tower.
[Collection("network")]
public class P7TowerTests
{
	const string TowerItem = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/TongTianTa";

	[Fact]
	public void TheMenuOpensTheTowerAndItsChallengeEntersTheTower()
	{
		World.Enter();
		World.Click(TowerItem);
		Assert.NotNull(World.WaitUI(UIInfo.TowerPanel));
		Assert.Equal("通天塔", World.Label("TowerPanel/Top/TowerName"));
		Assert.Equal("第四层", World.Label("TowerPanel/Left/GridPanel/Grid/4/SelectedName/FloorNameLabel"));
		Assert.Equal("第三层", World.Label("TowerPanel/Left/GridPanel/Grid/3/UnSelectedName/FloorNameLabel"));
		Assert.Equal("通天塔第4层  推荐战力：40000", World.Label("TowerPanel/Bottom/RecommendPower"));
		Assert.Equal("守塔傀儡[40" + Utils.Ji + "]", World.Label("TowerPanel/Right/Boss/MonsterName"));

		World.Click("TowerPanel/Bottom/EnterBtn");
		Assert.Contains("\"TowerId\":104", World.Sent("CG_RequestTower"));
		World.Sent("CG_ClientCopySceneReady");
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1301 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			Assert.Null(World.UI(UIInfo.TowerPanel));
			Assert.Null(World.UI(UIInfo.TowerCountDownEnterPanel));
		}
		finally
		{
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	[Fact]
	public void ForAFloorAboveTheRolesLevelTheChallengeShowsItsTipAndAsksNothing()
	{
		World.Enter();
		World.Send("GC_Sync_MD {\"m_nIdx\":253,\"m_nData\":104}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(253) == 104));
		try
		{
			World.Click(TowerItem);
			Assert.NotNull(World.WaitUI(UIInfo.TowerPanel));
			World.Drain();
			World.Click("TowerPanel/Bottom/EnterBtn");
			// floor 105 asks level 50, the role is 35
			Assert.Equal("第5层  等级要求：50", World.Label("TowerPanel/Bottom/LevelLimit"));
			Assert.True(World.TipShown(4958));
			Assert.DoesNotContain(World.SentDuring(0.5), l => l.StartsWith("CG_RequestTower"));
			// the title's close hands over to TowerPanel.CloseBtnOnClick, which only hides the models (UICommonTitle calls
			// the callback instead of closing): closed as the HUD closes pop-ups
			UIManager.CloseUI(UIInfo.TowerPanel);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.TowerPanel) == null));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":253,\"m_nData\":103}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(253) == 103));
		}
	}
}
