using System;
using System.Linq;
using Shark;
using Xunit;

// The cross-server window (跨服), as the player reaches it: the top-right menu's KuaFu item opens WorldServerUI (385) on
// its XianYu page: the servers' ranking the server sent on entering (the role's own server first, the others below) and
// the next match; its go button (level 351 and up) sends CG_GoToWanMoDao {BossId 899} and the server moves the role
// into 万魔岛.
[Collection("network")]
public class P7KuaFuTests
{
	const string KuaFuItem = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/KuaFu";
	const string Page = "WorldServerUI/MainPanel/WorldServerUILogic/";

	static void Open()
	{
		World.Click(KuaFuItem);
		Assert.NotNull(World.WaitUI(UIInfo.WorldServerUI));
		Assert.True(World.RunUntil(() => World.Find(Page + "DaoBtn") != null));
	}

	// the role's level as the server's data gives it (a level-up message would also run the level-up's effects)
	static void SetLevel(int level)
	{
		GameManager.gameManager.PlayerDataPool.AttrData.Level = level;
	}

	[Fact]
	public void TheMenuOpensTheServersRankingAndItsGoButtonEntersWanMoDao()
	{
		World.Enter();
		int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
		Open();
		Assert.Equal("跨服", World.Label("WorldServerUI/UICommonTitle/Title"));
		Assert.Equal("Shark一服", World.Label(Page + "MyRank/Name"));
		Assert.Equal("Shark二服", World.Label(Page + "Servers/0/Name"));
		Assert.Equal("Shark三服", World.Label(Page + "Servers/1/Name"));
		Assert.Equal("03天20时0000", World.Label(Page + "NextMatchTime"));
		try
		{
			SetLevel(351);
			World.Drain();
			World.Click(Page + "DaoBtn");
			Assert.Contains("\"BossId\":899", World.Sent("CG_GoToWanMoDao"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1500 && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			SetLevel(level);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	[Fact]
	public void BelowLevel351TheGoButtonShowsItsTipAndAsksNothing()
	{
		World.Enter();
		try
		{
			Open();
			World.Drain();
			World.Click(Page + "DaoBtn");
			Assert.True(World.TipShown((int)Games.GlobeDefine.StrDictTable.E_StrId.ENTER_NEED_LEVEL));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_GoToWanMoDao"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.WorldServerUI);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.WorldServerUI) == null));
		}
	}

	// The 万魔岛 tab (5002) only shows its page; the 异落战境 tab (5003) lists FB_WorldBoss's YiLuo bosses (class 16): the
	// picked one's level; 9902 asks level 60 (its level as a tip, nothing sent); 9901's go is sent and the role is moved.
	[Fact]
	public void TheYiLuoTabListsItsBossesAndGoesToThePickedOne()
	{
		const string Tab = "WorldServerUI/MainPanel/YiLuoZhanJingUILogic/";
		World.Enter();
		try
		{
			Open();
			World.Find("WorldServerUI/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find("WorldServerUI/MainPanel/ManMoDaoUILogic") != null));
			World.Find("WorldServerUI/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Tab + "Grid/9902") != null));
			Assert.Null(World.Find("WorldServerUI/MainPanel/ManMoDaoUILogic"));
			Assert.Equal(Utils.GetLvlString(30) + Utils.Ji, World.Label(Tab + "Level"));
			World.Click(Tab + "Grid/9902");
			Assert.Equal(Utils.GetLvlString(60) + Utils.Ji, World.Label(Tab + "Level"));
			// the tip (the level as text) queued for, or shown by, the HUD's tip panel (the window's rows show the same text)
			string tip = Utils.GetLvlString(60) + Utils.Ji;
			var tips = GameManager.gameManager.MessagtTipManager;
			UnityEngine.Transform window = World.UI(UIInfo.WorldServerUI).transform;
			Func<bool> outside = () => UnityEngine.EngineLoop.Roots.Any(r => r.GetComponentsInChildren<UILabel>().Any(l => l.text == tip && !l.transform.IsChildOf(window)));
			Assert.False(outside());
			World.Drain();
			World.Click(Tab + "GoBtn");
			bool queued = false;
			Assert.True(World.RunUntil(() =>
			{
				while (tips.ContainCachedTips())
				{
					queued |= tips.DequeueTips().Message == tip;
				}
				return queued || outside();
			}, 3));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToWorldBoss"));
			World.Click(Tab + "Grid/9901");
			World.Click(Tab + "GoBtn");
			Assert.Equal("CG_RequestGoToWorldBoss {\"BossId\":9901}", World.Sent("CG_RequestGoToWorldBoss"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 11 && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			UIManager.AddCacheUIInfoToUI(UIInfo.WorldServerUI, 0);
			UIManager.CloseUI(UIInfo.WorldServerUI);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}
}
