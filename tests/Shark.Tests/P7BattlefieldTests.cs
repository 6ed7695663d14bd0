using Shark;
using Xunit;

// 青玄之战 (battlefield), as far as the tree goes: the cross-server window's QingXuan tab (385, sub-panel 5004) shows the
// camps the server syncs on entering (GC_SyncBattlefield: the role's camp, both camps' members); its go button sends
// CG_GoToWanMoDao {13000} and the server moves the role into the battle's scene (1600). Without a camp it shows its tip.
[Collection("network")]
public class P7BattlefieldTests
{
	const string Tab = "WorldServerUI/MainPanel/QingXuanBattleUILogic/";

	static void Open()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/KuaFu");
		World.WaitUI(UIInfo.WorldServerUI);
		World.Find("WorldServerUI/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick");
		Assert.True(World.RunUntil(() => World.Find(Tab + "Camp") != null));
		World.Drain();
	}

	static void Close()
	{
		UIManager.AddCacheUIInfoToUI(UIInfo.WorldServerUI, 0);
		UIManager.CloseUI(UIInfo.WorldServerUI);
	}

	[Fact]
	public void TheQingXuanTabShowsTheCampsAndGoesToTheBattle()
	{
		World.Enter();
		try
		{
			Open();
			Assert.Equal("紅方", World.Label(Tab + "Camp"));
			Assert.Equal("48", World.Label(Tab + "Red/Num"));
			Assert.Equal("52", World.Label(Tab + "Blue/Num"));
			World.Click(Tab + "GoBtn");
			Assert.Contains("\"BossId\":13000", World.Sent("CG_GoToWanMoDao"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1600 && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			Close();
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	[Fact]
	public void WithoutACampTheGoShowsItsTip()
	{
		World.Enter();
		try
		{
			World.Send("GC_SyncBattlefield {\"BattleCamp\":0,\"RedNum\":48,\"BlueNum\":52}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.CSQingXuanData.BattleCamp == 0));
			Open();
			Assert.Equal("-", World.Label(Tab + "Camp"));
			World.Click(Tab + "GoBtn");
			Assert.True(World.TipShown(1170051));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_GoToWanMoDao"));
		}
		finally
		{
			World.Send("GC_SyncBattlefield {\"BattleCamp\":1,\"RedNum\":48,\"BlueNum\":52}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.CSQingXuanData.BattleCamp == 1));
			Close();
		}
	}

	// The guild war's scene (101, FB_SceneClass type 4; the server moves the role in): the minimap's map button opens the
	// faction map (ShiLiZhanMapPanel, 306): the two sides' names; a click on the map walks the role; outside it, a tip.
	[Fact]
	public void InTheGuildWarSceneTheMapButtonOpensTheFactionMap()
	{
		World.Enter();
		try
		{
			EnterScene(101);
			World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/MapBtn");
			World.WaitUI(UIInfo.ShiLiZhanMapPanel);
			Assert.Equal("我方", World.Label("ShiLiZhanMapPanel/RedName"));
			Assert.Equal("帮会战地图", World.Label("ShiLiZhanMapPanel/UICommonTitle/Title"));
			UnityEngine.Vector3 from = ObjManager.Instance.MainPlayer.Position;
			World.Click("ShiLiZhanMapPanel/Map/ZoneMapBg");
			Assert.True(World.RunUntil(() => ObjManager.Instance.MainPlayer.Position != from));
			World.Click("ShiLiZhanMapPanel/Empty");
			Assert.True(World.TipShown(11207));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ShiLiZhanMapPanel);
			EnterScene(10);
			World.Enter();
		}
	}

	static void EnterScene(int scene)
	{
		World.Send("GC_ENTER_SCENE {\"sceneclass\":" + scene + ",\"sceneinst\":1,\"mainplayerserverid\":1,\"posX\":20.0,\"posZ\":30.0,\"sceneeffecttype\":0,\"isFlying\":false}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == scene && World.UI(UIInfo.LoadingWindow) == null, 30));
		World.RunFrames(10);
	}
}
