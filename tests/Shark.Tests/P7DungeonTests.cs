/*
 * Every test drives the client as a player would, clicking object paths through the World helper,
 * pushing server messages with World.Send and reading what the client sent with World.Sent or
 * World.SentDuring; every such check follows a World.Drain, so only that click's messages are
 * seen. OpenEntry is the shared route from the activity hall into the entry window and its page.
 * Mission data such as 204, 205, 3104 and 3107 is written as the day stamp from
 * TimeCheckHelp.CheckRefreshTime times 100 plus a count. Each finally closes the windows opened,
 * sends back changed mission data, VIP or level, returns to scene 10 when the test left it, and
 * calls World.Enter, so the next test in the network collection starts from the same state.
 */
using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// Dungeons: the activity hall's copy scene 唤神成长坪 (FB_ActivityBase 1033, FB_CopySceneLimit 702) has a copy-scene button
// that opens the entry window (314) on its exp page: time, tries, level, description; its challenge sends
// CG_RequestGoToCopyScene and the server moves the role into a copy scene. With today's tries used the challenge
// shows its tip (24022) and sends nothing. 杀狸除煞 (1017, copy scene 704) opens the entry on its page (LiTian); its mop-up (扫荡)
// opens the confirm (225), whose OK sends CG_MopUpCopyScene_Ask; the reply opens MopUpUI with the rewards. Never cleared: a tip.
// Its 进入 takes the role into copy scene 704, whose progress (GC_CSprocess) the HUD's copy-scene panel shows. In copy scene
// 702 the HUD's encouragement button opens ExpCSUI, whose encouragement sends CG_ExpEncourage_Ask; a potion at work: a tip.
[Collection("network")]
public class P7DungeonTests
{
	/// <summary>
	/// Path prefix of the entry window's exp page. It is OpenEntry's default page and the prefix of
	/// the first test's labels.
	/// </summary>
	const string Page = "CopySceneEnterControlLogic/Exp/";

	/// <summary>
	/// Opens the activity hall from the top-right menu and switches to its second tab. It clicks
	/// the CopySceneBtn of the item whose Name label matches, then waits until the page's Btn3
	/// exists, which shows the page is built. The defaults open 唤神成长坪 on its exp page.
	/// </summary>
	static void OpenEntry(string name = "唤神成长坪", string page = Page)
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		// The tab is clicked by SendMessage on the grid's child at index 1. That is the tab whose
		// list the search below expects to hold the named copy scene.
		World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
		// Two frames pass before the item grid is read, giving the tab switch time to refill it.
		World.RunFrames(2);
		Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
		// The loop does not stop at the first match, so every item with that name is clicked. With
		// no match nothing is clicked and the Btn3 wait below fails the test.
		for (int i = 0; i < items.childCount; i++)
		{
			if (World.Label(items.GetChild(i).gameObject, "Name") == name)
			{
				World.Click(items.GetChild(i).gameObject, "CopySceneBtn");
			}
		}
		World.WaitUI(UIInfo.CopySceneEnterControlLogic);
		Assert.True(World.RunUntil(() => World.Find(page + "Btn3") != null));
	}

	[Fact]
	public void TheHallsCopySceneOpensItsEntryAndTheChallengeEntersIt()
	{
		World.Enter();
		OpenEntry();
		try
		{
			Assert.Equal("唤神成长坪", World.Label("CopySceneEnterControlLogic/UICommonTitle/Title"));
			Assert.Equal("全天开放", World.Label(Page + "Info/TimeLimit"));
			// Tries used today against the day's limit. Nothing is used yet, so 0 of 2.
			Assert.Equal("0/2", World.Label(Page + "Info/CountLimit"));
			Assert.Equal("30级", World.Label(Page + "Info/LevelLimit"));
			Assert.Equal("击败成长坪的守护者，获得大量经验", World.Label(Page + "Info/Desc"));
			Assert.Equal("挑战", World.Label(Page + "Btn3/Label"));
			World.Drain();
			World.Click(Page + "Btn3");
			// The ask carries copy scene 702, while the wait checks RunningScene 1402. The copy
			// scene id and the scene the role lands in are different numbers.
			Assert.Contains("\"CopySceneId\":702", World.Sent("CG_RequestGoToCopyScene"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1402 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			Assert.Null(World.UI(UIInfo.CopySceneEnterControlLogic));
			// in copy scene 702 the HUD's copy-scene panel shows its progress (GC_SyncExpCSData)
			const string Hud = "UI_MainUI/Left/MissionShortUI/MissionAndTeam/Panel/MainPanel/CopyScenePanel/ExpCopyScene/GameObject/";
			// The wait also needs the HUD's Stage label, because the panel is built only after the
			// role is in the copy scene.
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.CopySceneId == 702 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null
				&& World.Find(Hud + "Stage") != null, 30));
			Assert.Equal("唤神成长坪", World.Label(Hud + "Title"));
			// Wave 2 of 10 and 35 kills come from the server's sync. The later GC_SyncExpCSData
			// repeats Stage 2 and 35 kills so these labels stay as checked.
			Assert.Equal("当前波数：2/10", World.Label(Hud + "Stage"));
			Assert.Equal("击杀怪物：35", World.Label(Hud + "Kill"));
			// the HUD's encouragement button opens ExpCSUI (ExpCSOpUI) on its page; one cushion is asked for and the answer shows the bonus
			const string Btns = "UI_MainUI/TopRight/MinMapUI/CopySceneRankUI/TopRight/Top/CopySceneRank/BtnList/";
			World.Click(Btns + "ExpEncourageBtn");
			World.WaitUI(UIInfo.ExpCSOpUI);
			World.Drain();
			World.Click("ExpCSOpUI/Encourage/OKBtn");
			// "Type":2 is what the encouragement's OK button puts in its ask. The bonus label is
			// then read from the answer, hence the wait.
			Assert.Contains("\"Type\":2", World.Sent("CG_ExpEncourage_Ask"));
			Assert.True(World.RunUntil(() => World.Label("ExpCSOpUI/Encourage/Injury") == "伤害提升10%"));
			World.Click("ExpCSOpUI/Encourage/CloseBtn");
			// with the 30% potion at work its cell's use shows the tip and sends nothing
			World.Send("GC_SyncExpCSData {\"Stage\":2,\"MonsterKillNum\":35,\"Exp\":120000,\"ExpPotion\":30}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.ExpCSData.ExpPotion == 30));
			World.Click(Btns + "ExpPotionBtn");
			// a second click refills the open page: its cells are made again, not added to the old ones
			World.Click(Btns + "ExpPotionBtn");
			// The cell is addressed as Unit[2], as it is named in the grid.
			Assert.True(World.RunUntil(() => World.Find("ExpCSOpUI/Potion/Left/ScrollView/Grid/Unit[2]/OpenBtn") != null));
			World.Drain();
			World.Click("ExpCSOpUI/Potion/Left/ScrollView/Grid/Unit[2]/OpenBtn");
			// Tip 50047 and no CG_ExpPotion_Ask within 0.3 together show that the click was
			// refused on the client side.
			Assert.True(World.TipShown(50047));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_ExpPotion_Ask"));
			World.Click("ExpCSOpUI/Potion/CloseBtn");
			// the server's end (GC_ExpCSUI) opens the end window (179) on the exp page counting down; its mask leaves
			World.Send("GC_ExpCSUI {\"Type\":1,\"Op\":true}");
			Assert.NotNull(World.WaitUI(UIInfo.PveCopyEndUI));
			Assert.True(World.RunUntil(() => World.Find("PveCopyEndUI/MainPanel/ExpCSEnd/Exit") != null));
			// The exit label reads 返回( followed by the running countdown, so only its start is
			// compared.
			Assert.StartsWith("返回(", World.Label("PveCopyEndUI/MainPanel/ExpCSEnd/Exit"));
			World.Drain();
			World.Click("PveCopyEndUI/Mask");
			// This only waits for the leave request. Its content is not checked, unlike the
			// tower's OptRequest check.
			World.Sent("CG_OptOnCSEnd");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.PveCopyEndUI) == null && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.PveCopyEndUI);
			UIManager.CloseUI(UIInfo.ExpCSOpUI);
			World.Send("GC_Sync_MD {\"m_nIdx\":985,\"m_nData\":0}");
			// ExpPotion goes back to 0 so the 30 set above does not reach later tests.
			World.Send("GC_SyncExpCSData {\"ExpPotion\":0}");
			// The role is moved back to town whether the test left the copy scene through the mask
			// or failed inside it.
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	[Fact]
	public void WithTodaysTriesUsedTheChallengeShowsItsTipAndAsksNothing()
	{
		World.Enter();
		// Today's stamp builds the mission value below. For example, today * 100 + 2 means two
		// tries used today and shows as 2/2.
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Day);
		World.Send("GC_Sync_MD {\"m_nIdx\":204,\"m_nData\":" + (today * 100 + 2) + "}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(204) == today * 100 + 2));
		try
		{
			OpenEntry();
			Assert.Equal("2/2", World.Label(Page + "Info/CountLimit"));
			World.Drain();
			World.Click(Page + "Btn3");
			// Tip 24022 appears and no CG_RequestGoToCopyScene follows within 0.3.
			Assert.True(World.TipShown(24022));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToCopyScene"));
		}
		finally
		{
			// 204 returns to 0 and the wait holds until the client has it, so the next entry shows
			// 0/2 again.
			World.Send("GC_Sync_MD {\"m_nIdx\":204,\"m_nData\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(204) == 0));
			World.Enter();
		}
	}

	[Fact]
	public void TheMopUpConfirmSendsItsAskAndTheReplyShowsTheRewards()
	{
		World.Enter();
		// 杀狸除煞 builds its entry on the LiTian page, so that prefix replaces the default Btn3 check
		// path.
		OpenEntry("杀狸除煞", "CopySceneEnterControlLogic/LiTian/");
		try
		{
			Assert.Equal("扫荡", World.Label("CopySceneEnterControlLogic/LiTian/Btn2/Label"));
			World.Click("CopySceneEnterControlLogic/LiTian/Btn2");
			World.WaitUI(UIInfo.TipMopUpLogic);
			World.Drain();
			World.Click("TipMopUpLogic/OKBtn");
			Assert.Contains("\"CopySceneId\":704", World.Sent("CG_MopUpCopyScene_Ask"));
			World.WaitUI(UIInfo.MopUpUI);
			Transform grid = World.Find("MopUpUI/Reward/ScrollView/Grid").transform;
			// Only active cells are counted, because the grid can keep inactive cells from earlier
			// fills.
			Assert.Equal(2, Enumerable.Range(0, grid.childCount).Count(i => grid.GetChild(i).gameObject.activeSelf));
			Assert.Equal("强化石", World.Label(grid.GetChild(0).gameObject, "Name"));
			// The count label carries the client's color tags, so the compared string includes
			// them.
			Assert.Equal("[FBFFFF]5[-]", World.Label(grid.GetChild(1).gameObject, "Count"));
			// The expected text comes from Utils.GetExpString itself, so the check follows the
			// client's own exp formatting.
			Assert.Equal(Utils.GetExpString(120000), World.Label("MopUpUI/Exp"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.MopUpUI);
			World.Enter();
		}
	}

	// Today's tries used up: the mop-up opens the purchase of tries (228) by the role's VIP (FB_VIPLimit 23, FB_MopUpBase 2);
	// its buy sends CG_BuyCopySceneCout_Ask and the answer's tip shows; with today's purchases used it shows its tip.
	[Fact]
	public void WithTodaysTriesUsedTheMopUpOpensTheTriesPurchase()
	{
		World.Enter();
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Day);
		// The role's VIP level is kept to be sent back in finally.
		int vip = GameManager.gameManager.PlayerDataPool.VipLvl;
		World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":2,\"VIPExp\":0,\"VIPTime\":1893456000}}");
		// Two tries used today on 205 make the mop-up open the purchase window instead of the
		// confirm.
		World.Send("GC_Sync_MD {\"m_nIdx\":205,\"m_nData\":" + (today * 100 + 2) + "}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(205) == today * 100 + 2
			&& GameManager.gameManager.PlayerDataPool.VipLvl == 2));
		try
		{
			OpenEntry("杀狸除煞", "CopySceneEnterControlLogic/LiTian/");
			World.Click("CopySceneEnterControlLogic/LiTian/Btn2");
			World.WaitUI(UIInfo.TipButCopySceneCountLogic);
			Assert.Equal("VIP2", World.Label("TipButCopySceneCountLogic/CurVip"));
			// At VIP2 the day allows one purchase and none is used yet, so 1/1.
			Assert.Equal("今日可购买1/1次", World.Label("TipButCopySceneCountLogic/Cur/Label"));
			Assert.Equal("花费20元宝购买一次杀狸除煞", World.Label("TipButCopySceneCountLogic/Cost"));
			World.Drain();
			World.Click("TipButCopySceneCountLogic/BuyBtn");
			Assert.Contains("\"CopySceneId\":704", World.Sent("CG_BuyCopySceneCout_Ask"));
			// Tip 24007 comes after the buy's ask has been sent.
			Assert.True(World.TipShown(24007));
			UIManager.CloseUI(UIInfo.TipButCopySceneCountLogic);
			// the bought try used as well: none left to buy at VIP2
			World.Send("GC_Sync_MD {\"m_nIdx\":3104,\"m_nData\":" + (today * 100 + 1) + "}");
			World.Send("GC_Sync_MD {\"m_nIdx\":205,\"m_nData\":" + (today * 100 + 3) + "}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(205) == today * 100 + 3));
			World.Click("CopySceneEnterControlLogic/LiTian/Btn2");
			World.WaitUI(UIInfo.TipButCopySceneCountLogic);
			// The label is waited on because the window refills after opening. Zero left shows 0
			// in red within the color tags.
			Assert.True(World.RunUntil(() => World.Label("TipButCopySceneCountLogic/Cur/Label") == "今日可购买[FF5D6B]0[FBFFFF]/1次"));
			World.Drain();
			World.Click("TipButCopySceneCountLogic/BuyBtn");
			// With no purchase left, tip 24017 shows and no CG_BuyCopySceneCout_Ask is sent.
			Assert.True(World.TipShown(24017));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_BuyCopySceneCout_Ask"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipButCopySceneCountLogic);
			World.Send("GC_Sync_MD {\"m_nIdx\":3104,\"m_nData\":0}");
			// 205 is set back to the same fixed value the other tests restore, not to 0. At 0 the
			// mop-up shows the never-cleared tip instead.
			World.Send("GC_Sync_MD {\"m_nIdx\":205,\"m_nData\":26010101}");
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":" + vip + ",\"VIPExp\":0,\"VIPTime\":1893456000}}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(205) == 26010101
				&& GameManager.gameManager.PlayerDataPool.VipLvl == vip));
			World.Enter();
		}
	}

	// 聚魂副本: the 永恒宝库 target 聚魂副本 (FB_EternalTreasure 10) opens the entry (314) on its JuHun page; 扫荡 opens the JuHun
	// mop-up (326): the cost (FB_MopUpBase 3), the gold bosses; its OK sends CG_MopUpCopyScene_Ask Type 2 and the reply shows
	// MopUpUI; with today's first mop-up done the second asks 99 强化石 of the bag's 20: a tip, nothing sent.
	[Fact]
	public void TheTreasureTargetOpensTheJuHunPageWhoseMopUpIsSent()
	{
		World.Enter();
		GameObject hall = null;
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
			hall = World.WaitUI(UIInfo.ActivityUI);
			// The third tab is clicked with DontRequireReceiver, so a child without an OnClick
			// handler raises no error.
			hall.transform.Find("Tabs/Grid").GetChild(2).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find("ActivityUI/EternalTreasureUILogic/Targets/Grid/Target[3]") != null));
			World.Click("ActivityUI/EternalTreasureUILogic/Targets/Grid/Target[3]/GotoBtn");
			World.WaitUI(UIInfo.CopySceneEnterControlLogic);
			Assert.True(World.RunUntil(() => World.Find("CopySceneEnterControlLogic/JuHun/Btn2") != null));
			Assert.Equal("聚魂副本", World.Label("CopySceneEnterControlLogic/UICommonTitle/Title"));
			Assert.Equal("0/2", World.Label("CopySceneEnterControlLogic/JuHun/Info/CountLimit"));
			World.Click("CopySceneEnterControlLogic/JuHun/Btn2");
			World.WaitUI(UIInfo.TipSaoDangByJh);
			// The bag holds 20 of the cost item and the first mop-up needs 1, so the count is
			// written as 20/1 inside color tags.
			Assert.Equal("[FBFFFF]20/1[-]", World.Label("TipSaoDangByJh/CostItem/Count"));
			World.Drain();
			World.Click("TipSaoDangByJh/OKBtn");
			// The JuHun mop-up asks for copy scene 958 with Type 2, both in one compared
			// substring.
			Assert.Contains("\"CopySceneId\":958,\"Type\":2", World.Sent("CG_MopUpCopyScene_Ask"));
			World.WaitUI(UIInfo.MopUpUI);
			Assert.Equal(Utils.GetExpString(80000), World.Label("MopUpUI/Exp"));
			UIManager.CloseUI(UIInfo.MopUpUI);
			int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Day);
			// 3107 at today * 100 + 1 marks today's first JuHun mop-up as done. The second mop-up
			// then needs 99 of the item, more than the 20 held.
			World.Send("GC_Sync_MD {\"m_nIdx\":3107,\"m_nData\":" + (today * 100 + 1) + "}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(3107) == today * 100 + 1));
			// The activity hall is still open behind, so its target's GotoBtn is clicked again to
			// reopen the entry window.
			World.Click("ActivityUI/EternalTreasureUILogic/Targets/Grid/Target[3]/GotoBtn");
			Assert.True(World.RunUntil(() => World.Find("CopySceneEnterControlLogic/JuHun/Btn2") != null));
			World.Click("CopySceneEnterControlLogic/JuHun/Btn2");
			World.WaitUI(UIInfo.TipSaoDangByJh);
			World.Drain();
			World.Click("TipSaoDangByJh/OKBtn");
			// Tip 24012 shows and no CG_MopUpCopyScene_Ask is sent within 0.3.
			Assert.True(World.TipShown(24012));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_MopUpCopyScene_Ask"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipSaoDangByJh);
			UIManager.CloseUI(UIInfo.MopUpUI);
			UIManager.CloseUI(UIInfo.CopySceneEnterControlLogic);
			UIManager.CloseUI(UIInfo.ActivityUI);
			World.Send("GC_Sync_MD {\"m_nIdx\":3107,\"m_nData\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(3107) == 0));
			World.Enter();
		}
	}

	[Fact]
	public void NeverClearedTheMopUpShowsItsTip()
	{
		World.Enter();
		// 205 at 0 is the never-cleared state. The wait ensures the client has it before the entry
		// opens.
		World.Send("GC_Sync_MD {\"m_nIdx\":205,\"m_nData\":0}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(205) == 0));
		try
		{
			OpenEntry("杀狸除煞", "CopySceneEnterControlLogic/LiTian/");
			World.Click("CopySceneEnterControlLogic/LiTian/Btn2");
			// The tip shows, and the confirm window must not be open.
			Assert.True(World.TipShown(2003272));
			Assert.Null(World.UI(UIInfo.TipMopUpLogic));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":205,\"m_nData\":26010101}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(205) == 26010101));
			World.Enter();
		}
	}

	[Fact]
	public void TheEnterTakesTheRoleInAndTheHudShowsTheProgress()
	{
		World.Enter();
		OpenEntry("杀狸除煞", "CopySceneEnterControlLogic/LiTian/");
		// Path of the HUD's panel for this copy scene, which lists its goals as rows under Table.
		const string P = "UI_MainUI/Left/MissionShortUI/MissionAndTeam/Panel/MainPanel/CopyScenePanel/MoneyCopyScene/";
		try
		{
			World.Drain();
			World.Click("CopySceneEnterControlLogic/LiTian/Btn3");
			Assert.Contains("\"CopySceneId\":704", World.Sent("CG_RequestGoToCopyScene"));
			// The wait also needs a row under Table, because the rows are filled after the role
			// enters.
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.CopySceneId == 704 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null
				&& World.Find(P + "Table") != null && World.Find(P + "Table").transform.childCount > 0, 30));
			Assert.Equal("杀狸除煞", World.Label(P + "Title"));
			// The first row shows 3 of 10 狸妖 killed, with the client's color tags around each
			// number.
			Assert.Equal("击杀狸妖：[FF5D6B]3/[5FFFB9FF]10", World.Label(World.Find(P + "Table").transform.GetChild(0).gameObject, "LabelPanel/Label"));
		}
		finally
		{
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	// A second mop-up's reply on the open result window: its 再次扫荡 still asks once.
	[Fact]
	public void AfterASecondReplyTheMopUpsGoOnAsksOnce()
	{
		World.Enter();
		OpenEntry("杀狸除煞", "CopySceneEnterControlLogic/LiTian/");
		try
		{
			World.Click("CopySceneEnterControlLogic/LiTian/Btn2");
			World.WaitUI(UIInfo.TipMopUpLogic);
			World.Click("TipMopUpLogic/OKBtn");
			World.WaitUI(UIInfo.MopUpUI);
			// This is the second reply, arriving while MopUpUI is already open from the first.
			World.Send("GC_MopUpCopyScene_Ret {\"Exp\":120000,\"MoneyType\":0,\"MoneyNUm\":5000,\"ItemID\":[101000001],\"ItemNum\":[3],\"CopySceneId\":704,\"LevelLimit\":0}");
			World.Drain();
			World.Click("MopUpUI/HaveCount/GoOnBtn");
			// Assert.Single needs exactly one matching ask within 0.5. A lost send fails it, and
			// so does a doubled one.
			Assert.Single(World.SentDuring(0.5), l => l.StartsWith("CG_MopUpCopyScene_Ask"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.MopUpUI);
			World.Enter();
		}
	}

	// The copy scene's HUD panel, up since 杀狸除煞 (704), shows in 伐魔窟 (601, the cross-server window's siege page) with
	// the boss up the copy scene's countdown: the server's time-only sync of the end (GC_SynCsData_Ask) sets it.
	[Fact]
	public void TheServersEndTimeSyncShowsTheCopySceneCountdown()
	{
		const string CountDown = "UI_MainUI/TopRight/MinMapUI/CopySceneRankUI/TopRight/Top/CopySceneRank/CopySceneCountDown/Panel/TimeLabel";
		World.Enter();
		// The base attribute's level is kept so the 351 set below can be undone in finally.
		BaseAttr attr = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr;
		int level = attr.Level;
		try
		{
			OpenEntry("杀狸除煞", "CopySceneEnterControlLogic/LiTian/");
			// The role enters 704 and is sent straight back to town. Only the panel having been
			// shown there matters to this test.
			World.Click("CopySceneEnterControlLogic/LiTian/Btn3");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.CopySceneId == 704 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/KuaFu");
			World.WaitUI(UIInfo.WorldServerUI);
			// The cross-server window is used only once all seven tabs exist. The siege page is
			// the one at index 6.
			Assert.True(World.RunUntil(() => World.Find("WorldServerUI/Tabs/Grid") != null && World.Find("WorldServerUI/Tabs/Grid").transform.childCount == 7));
			World.Find("WorldServerUI/Tabs/Grid").transform.GetChild(6).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find("WorldServerUI/MainPanel/DorveraFaMoKu/EnterBtn") != null));
			// Level is raised to 351 right before the enter click, and set back in finally.
			attr.Level = 351;
			World.Click("WorldServerUI/MainPanel/DorveraFaMoKu/EnterBtn");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 601 && World.UI(UIInfo.LoadingWindow) == null, 30));
			// A BossHp of 60 gives a boss that is up, which the countdown needs. The wait then
			// holds until the countdown label exists.
			World.Send("GC_BossGongChengInfo {\"NormalBossCount\":3,\"SmallBossCount\":5,\"ImpactCount\":2,\"MyDamage\":0,\"BossHp\":60}");
			Assert.True(World.RunUntil(() => World.Find(CountDown) != null));
			// The end is 10 minutes 30 seconds past the server's current time, in milliseconds:
			// (600 + 30) * 1000 = 630000. The label should therefore start with 10:.
			long end = ServerTimeHelper.CurServerTime + (10 * 60 + 30) * 1000L;
			World.Send("GC_SynCsData_Ask {\"CsEndTime\":" + end + ",\"IsOnlySynTime\":true}");
			// The failure message includes the label's actual text so a wrong format is visible.
			Assert.True(World.RunUntil(() => World.Label(CountDown).StartsWith("10:")), "the countdown shows " + World.Label(CountDown));
		}
		finally
		{
			attr.Level = level;
			// CsEndTime 0 and an empty boss sync undo what the test set, before the window closes
			// and the role returns to town.
			World.Send("GC_SynCsData_Ask {\"CsEndTime\":0,\"IsOnlySynTime\":true}");
			World.Send("GC_BossGongChengInfo {\"NormalBossCount\":0,\"SmallBossCount\":0,\"ImpactCount\":0,\"MyDamage\":0,\"BossHp\":0}");
			UIManager.AddCacheUIInfoToUI(UIInfo.WorldServerUI, 0);
			UIManager.CloseUI(UIInfo.WorldServerUI);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}
}
