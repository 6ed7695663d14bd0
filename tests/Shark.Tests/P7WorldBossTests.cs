/*
 * These facts feed the client server packets through World.Send, click the HUD boss notice and the
 * world-boss window, and check labels, tips and the exact CG_RequestGoToWorldBoss line sent.
 * Follow and OpenWorldBoss are the shared openers. Every fact that moves the role ends by sending
 * GC_ENTER_SCENE for scene 10, waiting for loading to finish and calling World.Enter. A refused go
 * is proved by a tip plus 0.3 s with no go sent, after World.Drain has cleared earlier traffic.
 */
using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// World boss: the server's boss data (GC_InitWorldBossData) with a boss the role follows, due to respawn within five
// minutes, brings up the HUD's boss notice (WorldBossAttentionUILogic) with its name and level; its close button
// dismisses it; its go button, for a boss in another scene, sends CG_RequestGoToWorldBoss and the server moves the role
// there; for a boss in a scene above the role's level it shows 11002 and sends nothing. The activity hall's 世界首领
// opens the world-boss window (231) on its world tab (801): the bosses of FB_WorldBoss class 1, the one picked and its go.
[Collection("network")]
public class P7WorldBossTests
{
	/// <summary>
	/// Whether the notice is up is judged only by whether this path exists under the HUD.
	/// </summary>
	const string Notice = "UI_MainUI/BottomRight/Notice/BossAttentionUI";

	[Fact]
	public void TheBossNoticeShowsTheFollowedBossAndItsCloseButtonDismissesIt()
	{
		World.Enter();
		// Two minutes ahead of the current server time, which falls inside the notice's window.
		long respawn = ServerTimeHelper.CurServerTime + 120000;
		// The AttentionUser entry marks 9001 as followed. The packet holds only ids, times and a
		// user name, so the boss's name and level come from the client's own data.
		World.Send("GC_InitWorldBossData {\"List\":[{\"BossId\":9001,\"RespawnTime\":" + respawn + ",\"Data\":0,\"AttentionInfo\":{\"BossId\":9001,\"AttentionUser\":[{\"Guid\":100001,\"UserName\":\"Lanxi\"}]}}],\"RefreshTime\":0,\"LifeTime\":0}");
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Notice) != null));
			Assert.Equal("赤炎魔君Lv.45", World.Label(Notice + "/Name"));
			World.Click(Notice + "/CloseBtn");
			Assert.True(World.RunUntil(() => World.Find(Notice) == null));
			// Closing does more than hide the widget: it also removes the boss from
			// ShowAttentionList.
			Assert.Empty(GameManager.gameManager.PlayerDataPool.WorldBossData.ShowAttentionList);
		}
		finally
		{
			// An empty list clears the followed bosses. Waiting on WorldAttentionList keeps this
			// test's 9001 out of the next fact.
			World.Send("GC_InitWorldBossData {\"List\":[],\"RefreshTime\":0,\"LifeTime\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.WorldBossData.WorldAttentionList.Count == 0));
		}
	}

	/// <summary>
	/// Brings the notice up for bossId in two packets. The first has a respawn time of 1, which is
	/// long past, so the boss drops out of WorldAttentionedList. The second sets a respawn two
	/// minutes ahead, so the notice can show again.
	/// </summary>
	static void Follow(int bossId)
	{
		// a notice shown before (another test) is forgotten once the boss has respawned
		World.Send("GC_InitWorldBossData {\"List\":[{\"BossId\":" + bossId + ",\"RespawnTime\":1,\"Data\":0,\"AttentionInfo\":{\"BossId\":" + bossId + ",\"AttentionUser\":[{\"Guid\":100001,\"UserName\":\"Lanxi\"}]}}],\"RefreshTime\":0,\"LifeTime\":0}");
		// This wait keeps the two packets in order: the second must land only after the boss has
		// left WorldAttentionedList.
		Assert.True(World.RunUntil(() => !GameManager.gameManager.PlayerDataPool.WorldBossData.WorldAttentionedList.Contains(bossId)));
		long respawn = ServerTimeHelper.CurServerTime + 120000;
		World.Send("GC_InitWorldBossData {\"List\":[{\"BossId\":" + bossId + ",\"RespawnTime\":" + respawn + ",\"Data\":0,\"AttentionInfo\":{\"BossId\":" + bossId + ",\"AttentionUser\":[{\"Guid\":100001,\"UserName\":\"Lanxi\"}]}}],\"RefreshTime\":0,\"LifeTime\":0}");
		// Returns only once the notice widget exists, so callers can click its buttons straight
		// away.
		Assert.True(World.RunUntil(() => World.Find(Notice) != null));
	}

	[Fact]
	public void TheNoticesGoButtonTakesTheRoleToTheBossScene()
	{
		World.Enter();
		Follow(9001);
		try
		{
			World.Drain();
			// The whole sent line is compared, so the request carries exactly BossId 9001. The
			// server's answer lands the role in scene 11.
			World.Click(Notice + "/GotoBtn");
			Assert.Equal("CG_RequestGoToWorldBoss {\"BossId\":9001}", World.Sent("CG_RequestGoToWorldBoss"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 11 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			// After the scene change the notice is no longer under the HUD.
			Assert.Null(World.Find(Notice));
		}
		finally
		{
			// The followed list is emptied first, then the role goes back to scene 10 and
			// World.Enter restores the starting state.
			World.Send("GC_InitWorldBossData {\"List\":[],\"RefreshTime\":0,\"LifeTime\":0}");
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	[Fact]
	public void ForABossInASceneAboveTheRolesLevelTheGoButtonShowsItsTip()
	{
		World.Enter();
		Follow(9002);
		try
		{
			World.Drain();
			World.Click(Notice + "/GotoBtn");
			// 9002's scene needs a higher level than the role's. Tip 11002 is expected with the
			// level text that Utils.GetLvlString(60, true) builds.
			Assert.True(World.TipShown(11002, Utils.GetLvlString(60, true)));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToWorldBoss"));
		}
		finally
		{
			World.Send("GC_InitWorldBossData {\"List\":[],\"RefreshTime\":0,\"LifeTime\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.WorldBossData.WorldAttentionList.Count == 0));
		}
	}

	/// <summary>
	/// Opens the activity hall, selects its second type tab and clicks CanJoinBtn on the row named
	/// 世界首领. RunFrames(2) lets the tab click refill the item grid before its rows are read. The
	/// final wait for row 9102 means the boss list is built.
	/// </summary>
	static void OpenWorldBoss()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
		World.RunFrames(2);
		Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
		// Every row is scanned. If no row has that name nothing is clicked, and the RunUntil
		// assertion below is what fails.
		for (int i = 0; i < items.childCount; i++)
		{
			if (World.Label(items.GetChild(i).gameObject, "Name") == "世界首领")
			{
				World.Click(items.GetChild(i).gameObject, "CanJoinBtn");
			}
		}
		World.WaitUI(UIInfo.WorldBoss);
		Assert.True(World.RunUntil(() => World.Find(Tab + "LeftRoot/LeftList/Scroll View/List/9102") != null));
	}

	/// <summary>
	/// Declared after OpenWorldBoss uses it; a const's position in the class does not matter.
	/// </summary>
	const string Tab = "WorldBoss/MainPanel/WorldBossPanelUILogic/";

	[Fact]
	public void TheHallsWorldBossOpensTheBossListAndItsGoButtonGoesToThePickedBoss()
	{
		World.Enter();
		OpenWorldBoss();
		try
		{
			Assert.NotNull(World.Find(Tab + "LeftRoot/LeftList/Scroll View/List/9101"));
			// Right/Info shows the default pick before any click, and changes once 9102 is
			// clicked.
			Assert.Equal("赤炎魔君 等级30", World.Label(Tab + "Right/Info"));
			World.Click(Tab + "LeftRoot/LeftList/Scroll View/List/9102");
			Assert.Equal("玄冰魔将 等级60", World.Label(Tab + "Right/Info"));
			World.Drain();
			World.Click(Tab + "Right/GotoBtn");
			// 9102 is refused with the level tip. The selection then moves to 9101, whose go is
			// sent.
			Assert.True(World.TipShown(11002, Utils.GetLvlString(60, true)));
			World.Click(Tab + "LeftRoot/LeftList/Scroll View/List/9101");
			World.Click(Tab + "Right/GotoBtn");
			Assert.Equal("CG_RequestGoToWorldBoss {\"BossId\":9101}", World.Sent("CG_RequestGoToWorldBoss"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 11 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	// The window's second tab (家园首领, sub-panel 802) lists the class-2 bosses; 9202 asks VIP4, so its go opens the recharge
	// tip (11174) and sends nothing; 9201's go is sent and the server moves the role to 落霞谷.
	[Fact]
	public void TheHomeTabListsItsBossesAndGoesToThePickedOne()
	{
		World.Enter();
		OpenWorldBoss();
		const string Home = "WorldBoss/MainPanel/HomeBossPanelUILogic/";
		try
		{
			// Tabs are found by their tabId rather than by child order; tabId 1 is the window's
			// second tab.
			World.Find("WorldBoss/UICommonRightDiamondTabs1/Grid").GetComponentsInChildren<UICommonRightDiamondTabItem>()
				.First(t => t.tabId == 1).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Home + "LeftRoot/LeftList/Scroll View/List/9202") != null));
			// Before any row is clicked, Right/Info holds the same default boss text as on the
			// world tab.
			Assert.Equal("赤炎魔君 等级30", World.Label(Home + "Right/Info"));
			World.Click(Home + "LeftRoot/LeftList/Scroll View/List/9202");
			World.Drain();
			World.Click(Home + "Right/GotoBtn");
			// 9202's go opens the recharge tip instead of a level tip. Its TipText is compared
			// with dictionary string 11174 as stored.
			Assert.NotNull(World.WaitUI(UIInfo.TipRecharge));
			Assert.Equal(StrDictionary.GetClientDictionaryString(11174), TipRecharge.TipText);
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToWorldBoss"));
			UIManager.CloseUI(UIInfo.TipRecharge);
			World.Click(Home + "LeftRoot/LeftList/Scroll View/List/9201");
			World.Click(Home + "Right/GotoBtn");
			Assert.Equal("CG_RequestGoToWorldBoss {\"BossId\":9201}", World.Sent("CG_RequestGoToWorldBoss"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 11 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			// Closed again because finally also runs when the test fails before the close above.
			UIManager.CloseUI(UIInfo.TipRecharge);
			UIManager.CloseUI(UIInfo.WorldBoss);
			// After the close, the cached page info for WorldBoss is set back to 1. The other tab
			// facts and the notice-tab fact end the same way.
			UIManager.AddCacheUIInfoToUI(UIInfo.WorldBoss, 1);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	// The third tab (免费首领, sub-panel 803) lists the class-110 bosses with name and level; 9302's scene (云梦泽) is above
	// the role's level: its go shows 11002; 9301's go is sent.
	[Fact]
	public void TheFreeBossTabListsItsBossesAndGoesToThePickedOne()
	{
		World.Enter();
		OpenWorldBoss();
		const string Free = "WorldBoss/MainPanel/FreeBossPanelUILogic/";
		try
		{
			World.Find("WorldBoss/UICommonRightDiamondTabs1/Grid").GetComponentsInChildren<UICommonRightDiamondTabItem>()
				.First(t => t.tabId == 2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Free + "LeftRoot/LeftList/Scroll View/List/9302") != null));
			// On this tab a row shows its own name and Lv. level under Alive/Name, rather than the
			// Right/Info text.
			Assert.Equal("赤炎魔君Lv.45", World.Label(Free + "LeftRoot/LeftList/Scroll View/List/9301/Alive/Name"));
			World.Click(Free + "LeftRoot/LeftList/Scroll View/List/9302");
			World.Drain();
			// These tabs go through RightBottomRoot/EnterBtn, not Right/GotoBtn.
			World.Click(Free + "RightBottomRoot/EnterBtn");
			Assert.True(World.TipShown(11002, Utils.GetLvlString(60, true)));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToWorldBoss"));
			World.Click(Free + "LeftRoot/LeftList/Scroll View/List/9301");
			World.Click(Free + "RightBottomRoot/EnterBtn");
			Assert.Equal("CG_RequestGoToWorldBoss {\"BossId\":9301}", World.Sent("CG_RequestGoToWorldBoss"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 11 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.WorldBoss);
			UIManager.AddCacheUIInfoToUI(UIInfo.WorldBoss, 1);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	// The fourth tab (个人首领, sub-panel 804) lists the class-3 bosses; 9402 asks level 60: its go shows 11170; 9401's go is sent.
	[Fact]
	public void ThePersonBossTabListsItsBossesAndGoesToThePickedOne()
	{
		World.Enter();
		OpenWorldBoss();
		const string Person = "WorldBoss/MainPanel/PersonBossPanelUILogic/";
		try
		{
			World.Find("WorldBoss/UICommonRightDiamondTabs1/Grid").GetComponentsInChildren<UICommonRightDiamondTabItem>()
				.First(t => t.tabId == 3).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Person + "LeftRoot/LeftList/Scroll View/List/9402") != null));
			Assert.Equal("赤炎魔君Lv.45", World.Label(Person + "LeftRoot/LeftList/Scroll View/List/9401/Alive/Name"));
			World.Click(Person + "LeftRoot/LeftList/Scroll View/List/9402");
			World.Drain();
			World.Click(Person + "RightBottomRoot/EnterBtn");
			// 9402 is refused with tip 11170, which takes no level argument, unlike the
			// scene-level tip 11002.
			Assert.True(World.TipShown(11170));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToWorldBoss"));
			World.Click(Person + "LeftRoot/LeftList/Scroll View/List/9401");
			World.Click(Person + "RightBottomRoot/EnterBtn");
			Assert.Equal("CG_RequestGoToWorldBoss {\"BossId\":9401}", World.Sent("CG_RequestGoToWorldBoss"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 11 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.WorldBoss);
			UIManager.AddCacheUIInfoToUI(UIInfo.WorldBoss, 1);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	// Tabs 5-8 (魔羞原, 冰山魔域, 飘渺圣殿, 魂首领; sub-panels 805-808, the world tab's view) list their class's bosses; the
	// second's go (a scene above the role's level) shows 11002, the first's is sent.
	[Theory]
	[InlineData(4, "MoXiangYaPanelUILogic", 9501, 9502)]
	[InlineData(5, "BingShanMoYuPanelUILogic", 9601, 9602)]
	[InlineData(6, "PiaoMiaoShengDianPanelUILogic", 9701, 9702)]
	[InlineData(7, "SoulBossPanelUILogic", 9801, 9802)]
	public void TheBossTabsListTheirBossesAndGoToThePickedOne(int tab, string panel, int ok, int bad)
	{
		// tab is the tabId to click. ok and bad are the rows whose go is sent and refused; bad's
		// row is the one awaited as proof that the list is built.
		World.Enter();
		OpenWorldBoss();
		// The panel name is spliced into every path, so one body serves all four tabs.
		string list = "WorldBoss/MainPanel/" + panel + "/LeftRoot/LeftList/Scroll View/List/";
		try
		{
			World.Find("WorldBoss/UICommonRightDiamondTabs1/Grid").GetComponentsInChildren<UICommonRightDiamondTabItem>()
				.First(t => t.tabId == tab).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(list + bad) != null));
			Assert.Equal("赤炎魔君 等级30", World.Label("WorldBoss/MainPanel/" + panel + "/Right/Info"));
			World.Click(list + bad);
			World.Drain();
			World.Click("WorldBoss/MainPanel/" + panel + "/Right/GotoBtn");
			// Each bad boss is expected to fail with the same level text, built from 60.
			Assert.True(World.TipShown(11002, Utils.GetLvlString(60, true)));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToWorldBoss"));
			World.Click(list + ok);
			World.Click("WorldBoss/MainPanel/" + panel + "/Right/GotoBtn");
			Assert.Equal("CG_RequestGoToWorldBoss {\"BossId\":" + ok + "}", World.Sent("CG_RequestGoToWorldBoss"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 11 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.WorldBoss);
			UIManager.AddCacheUIInfoToUI(UIInfo.WorldBoss, 1);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	// The ninth tab (掉落广播, sub-panel 809) asks the drop notices (CG_DropNotice_Ask) and lists the server's two.
	[Fact]
	public void TheNoticeTabListsTheServersDropNotices()
	{
		World.Enter();
		OpenWorldBoss();
		const string Grid = "WorldBoss/MainPanel/NoticeUILogic/List/Scroll View/Grid";
		try
		{
			// Drained before the tab click, so World.Sent finds this tab's CG_DropNotice_Ask and
			// not an earlier message.
			World.Drain();
			World.Find("WorldBoss/UICommonRightDiamondTabs1/Grid").GetComponentsInChildren<UICommonRightDiamondTabItem>()
				.First(t => t.tabId == 8).gameObject.SendMessage("OnClick");
			Assert.Equal("CG_DropNotice_Ask {\"AskType\":0}", World.Sent("CG_DropNotice_Ask"));
			// Both rows must exist before their labels are read. The first row carries the first
			// notice checked below.
			Assert.True(World.RunUntil(() => World.Find(Grid) != null && World.Find(Grid).transform.childCount == 2));
			Assert.Contains("[Lanxi][/url]在落霞谷击杀赤炎魔君", World.Find(Grid).transform.GetChild(0).Find("Label").GetComponent<UILabel>().text);
			Assert.Contains("[Mochou][/url]在落霞谷击杀玄冰魔将", World.Find(Grid).transform.GetChild(1).Find("Label").GetComponent<UILabel>().text);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.WorldBoss);
			UIManager.AddCacheUIInfoToUI(UIInfo.WorldBoss, 1);
		}
	}

	// A boss whose go costs items (FB_WorldBoss 9103: one 强化石) opens the go tip (TipGotoWorldBossUI, 296) with the cost;
	// its go sends CG_RequestGoToWorldBoss. For 9104 (99 of the bag's 20) the tip shows the yuanbao the lack costs, and
	// its go, the yuanbao short, opens the recharge (281) and sends nothing.
	[Fact]
	public void ACostlyBossOpensTheGoTipWhoseGoIsSent()
	{
		World.Enter();
		OpenWorldBoss();
		try
		{
			// 9104 is tried before 9103 because 9103's go leaves the scene, and that ends what
			// this test can check.
			World.Click(Tab + "LeftRoot/LeftList/Scroll View/List/9104");
			World.Click(Tab + "Right/GotoBtn");
			Assert.NotNull(World.WaitUI(UIInfo.TipGotoWorldBossUI));
			// The cost label fills after the tip opens, so it is polled rather than read once.
			Assert.True(World.RunUntil(() => World.Label("TipGotoWorldBossUI/NeedMoney") == "道具不足，将花费79000000元宝"));
			World.Drain();
			World.Click("TipGotoWorldBossUI/EnterBtn");
			Assert.NotNull(World.WaitUI(UIInfo.TipRecharge));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToWorldBoss"));
			// Only the recharge tip is closed here; the go tip for 9103 is awaited again after the
			// next pick.
			UIManager.CloseUI(UIInfo.TipRecharge);

			World.Click(Tab + "LeftRoot/LeftList/Scroll View/List/9103");
			World.Click(Tab + "Right/GotoBtn");
			Assert.NotNull(World.WaitUI(UIInfo.TipGotoWorldBossUI));
			Assert.True(World.RunUntil(() => World.Label("TipGotoWorldBossUI/NeedItem") == "消耗强化石：[FBFFFF]1"));
			World.Drain();
			World.Click("TipGotoWorldBossUI/EnterBtn");
			Assert.Equal("CG_RequestGoToWorldBoss {\"BossId\":9103}", World.Sent("CG_RequestGoToWorldBoss"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 11 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			// Once the role has moved, the go tip is gone too.
			Assert.Null(World.UI(UIInfo.TipGotoWorldBossUI));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipRecharge);
			UIManager.CloseUI(UIInfo.TipGotoWorldBossUI);
			UIManager.CloseUI(UIInfo.WorldBoss);
			// The move back is sent only if the role left scene 10. World.Enter runs either way.
			if (GameManager.gameManager.RunningScene != 10)
			{
				World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
				Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			}
			World.Enter();
		}
	}

	// The boss tips: the server's GC_BossTip (a boss come out, string 101000) brings up the banner (BossShutUILogic, 175) on
	// its boss panel with the text, and the chat gets it under the boss's name.
	[Fact]
	public void TheServersBossTipShowsTheBanner()
	{
		World.Enter();
		try
		{
			// The banner's Tips label is compared with the dictionary text for 101000 as stored,
			// so the check holds whatever that string reads.
			World.Send("GC_BossTip {\"nIdBoss\":9001,\"nIdString\":101000,\"BossRoleBaseId\":30200}");
			Assert.NotNull(World.WaitUI(UIInfo.BossShutUILogic));
			// The banner window opens before its boss panel exists, so the panel is awaited
			// separately.
			Assert.True(World.RunUntil(() => World.Find("BossShutUILogic/Boss") != null));
			Assert.Equal(StrDictionary.GetClientDictionaryString(101000), World.Label("BossShutUILogic/Boss/Tips"));
		}
		finally
		{
			// Closing the banner is the only cleanup needed, because the tip changes no player
			// data that the test checks.
			UIManager.CloseUI(UIInfo.BossShutUILogic);
		}
	}
}
