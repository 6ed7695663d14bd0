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
}
