using Shark;
using Xunit;

// 神王战甲 (war armour), as the player meets it: a new armour piece the server brings (GC_AddShenWanItem) is handed to the
// auto-equip notice, which offers it by name (FB_ShenWangZhanJiaEquip) when nothing is worn on its part; the notice's
// button sends CG_WearShenWangEquip and the server's answer puts the piece on (season 1's worn list).
// A piece stronger than the one worn on its part turns the notice into "look": it opens the armour window (586) with the
// worn pieces, their attributes and the bag, and the compare tip of the two; its equip button wears the new piece.
[Collection("network")]
public class P7ZhanJiaTests
{
	const string Notice = "UI_MainUI/BottomRight/Notice/AutoEquipUI/BackGround/";
	const string Win = "ShenWangZhanJiaUILogic/";
	const string Login = "GC_ShenWangZhanJingData {\"ShenWangZhanJingData\":{\"CurrSeasonId\":1,\"CurrIntegral\":300,\"BagList\":[{\"SeasonId\":1,\"EquipList\":[{\"TabId\":1003,\"Guid\":5102,\"Component\":3},{\"TabId\":1002,\"Guid\":5103,\"Component\":2}]}],\"EquipedList\":[{\"SeasonId\":1,\"EquipList\":[{\"TabId\":1001,\"Guid\":5100,\"Component\":1},{\"TabId\":1003,\"Guid\":5101,\"Component\":3}]}],\"ZhanJiaPaintingData\":{}}}";

	// a stronger bracer (天罡护腕 5104) arrives: the notice's look button opens the window and the compare tip
	static void Look()
	{
		World.Send("GC_AddShenWanItem {\"ShenWangEquipList\":[{\"TabId\":1004,\"Guid\":5104,\"Component\":3}]}");
		Assert.True(World.RunUntil(() => World.Find(Notice + "panel/ItemName") != null && World.Label(Notice + "panel/ItemName") == "天罡护腕"));
		World.Click(Notice + "Button");
		World.WaitUI(UIInfo.ShenWangZhanJiaUILogic);
		World.WaitUI(UIInfo.CommonEquipTipsUI);
	}

	static void Reset()
	{
		UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
		UIManager.CloseUI(UIInfo.ShenWangZhanJiaUILogic);
		// the auto-equip notice closed as the player closes it (its close button, until it offers nothing more)
		Assert.True(World.RunUntil(() =>
		{
			if (World.Find(Notice + "CloseBtn") != null)
			{
				World.Click(Notice + "CloseBtn");
			}
			return World.Find(Notice + "CloseBtn") == null;
		}));
		World.Send(Login);
		// the entering data back: the login's two bag pieces, nothing worn on part 2, the bracer 5101 worn
		var data = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
		Assert.True(World.RunUntil(() => data.GetSMDShenWangEquip(1, 1).Count == 2 && data.GetEquipedZhanJiaByComponent(1, 2) == null
			&& data.GetEquipedZhanJiaByComponent(1, 3)?.Guid == 5101 && data.CurrIntegral == 300));
	}

	[Fact]
	public void TheLookNoticeOpensTheArmourWindowWhoseCompareTipWearsTheNewPiece()
	{
		World.Enter();
		try
		{
			Look();
			Assert.Equal("破军战盔", World.Label(Win + "MainPanel/Core/Name"));
			Assert.Equal("破军护腕", World.Label(Win + "MainPanel/Equip/3/Name"));
			Assert.Equal("800", World.Label(Win + "MainPanel/Attr/Root/0/Cur"));
			Assert.Equal("破军战铠", World.Label(Win + "BagPanel/Items/Grid/0/Name"));
			Assert.Equal("天罡护腕", World.Label(Win + "BagPanel/Items/Grid/1/Name"));
			Assert.Equal("[FFA54C]天罡护腕[-]", World.Label("CommonEquipTipsUI/Two/Self/EquipTips/Name"));
			World.Click("CommonEquipTipsUI/Two/BtnList/BtnList/Grid/TipsBtnItem");
			Assert.Contains("5104", World.Sent("CG_WearShenWangEquip"));
			Assert.True(World.RunUntil(() => World.Label(Win + "MainPanel/Equip/3/Name") == "天罡护腕"));
			Assert.Equal("1400", World.Label(Win + "MainPanel/Attr/Root/0/Cur"));
		}
		finally
		{
			Reset();
		}
	}

	[Fact]
	public void WithTheArmourBagFullTheSwapShowsItsTip()
	{
		World.Enter();
		var fill = new System.Text.StringBuilder("GC_AddShenWanItem {\"ShenWangEquipList\":[");
		for (int i = 0; i < 498; i++)
		{
			fill.Append(i == 0 ? "" : ",").Append("{\"TabId\":1003,\"Guid\":").Append(6000 + i).Append(",\"Component\":3}");
		}
		try
		{
			World.Send(fill.Append("]}").ToString());
			Look();
			World.Drain();
			World.Click("CommonEquipTipsUI/Two/BtnList/BtnList/Grid/TipsBtnItem");
			Assert.True(World.TipShown(1150054));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_WearShenWangEquip"));
		}
		finally
		{
			Reset();
		}
	}

	[Fact]
	public void TheNoticeOffersANewArmourPieceAndWearsIt()
	{
		World.Enter();
		var data = GameManager.gameManager.PlayerDataPool.ZhanJiaData;
		try
		{
			World.Send("GC_AddShenWanItem {\"ShenWangEquipList\":[{\"TabId\":1002,\"Guid\":5001,\"Component\":2}]}");
			Assert.True(World.RunUntil(() => World.Find(Notice + "panel/ItemName") != null && World.Label(Notice + "panel/ItemName") == "破军战铠"));
			Assert.Equal("获得更好的战甲", World.Label(Notice + "Title"));
			World.Click(Notice + "Button");
			Assert.Contains("5001", World.Sent("CG_WearShenWangEquip"));
			Assert.True(World.RunUntil(() => data.GetEquipedZhanJiaByComponent(1, 2) != null));
		}
		finally
		{
			GameManager.gameManager.PlayerDataPool.AutoEquip.EndAutoZhanJia();
			Reset();
		}
	}
	// The window's decompose (588) lists the armour bag; a piece picked shows the points it returns, the decompose sends
	// CG_DecomposeShenWangEquip and the server's answer takes it out of the bag. Nothing picked, the button stays off.
	[Fact]
	public void TheDecomposeSendsThePickedPiece()
	{
		const string Dec = "ZhanJiaDecomposeUI/";
		World.Enter();
		try
		{
			Look();
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			World.Click(Win + "MainPanel/DecomposeBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ZhanJiaDecomposeUI));
			Assert.False(World.Find(Dec + "DecomposeBtn").GetComponent<UIButton>().isEnabled);
			Assert.Equal("破军战铠", World.Label(Dec + "Bag/Grid/0/Name"));
			World.Click(Dec + "Bag/Grid/0");
			Assert.Equal("[FBFFFF]300[5FFFB9]+50[-][-]", World.Label(Dec + "Money"));
			World.Click(Dec + "DecomposeBtn");
			Assert.Contains("5103", World.Sent("CG_DecomposeShenWangEquip"));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ZhanJiaDecomposeUI) == null));
			Assert.Null(GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetSMDShenWangEquip(1, 1).Find(e => e.Guid == 5103));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ZhanJiaDecomposeUI);
			Reset();
		}
	}
	// The window's get path opens the armour trial (592) on its trial tab (8001): the chapter (FB_ShenWangZhanJiaCSChapter),
	// the armour it gives, the stage's power and today's tries; with the tries used the challenge shows its tip, else it
	// sends CG_RequestZhanJiaChallenge and CG_RequestGoToCopyScene, and the server moves the role into the copy scene.
	[Fact]
	public void TheGetPathOpensTheArmourTrialWhoseChallengeEntersItsCopyScene()
	{
		const string Main = "ZhanJiaCSUILogic/ZhanJiaCSMain/";
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		string coin = "GC_Sync_Coin {\"m_Money\":" + pool.Money.GetMoneyByType(0) + ",\"m_BindMoney\":" + pool.Money.GetMoneyByType(2)
			+ ",\"m_BindYuanBao\":0,\"m_VipLvl\":" + pool.VipLvl + ",\"m_CardScore\":" + pool.Money.GetMoneyByType(8) + ",\"m_IsNoTip\":true,\"m_YuanBao\":";
		int yuanBao = pool.Money.GetMoneyByType(1);
		string restore = coin.Replace("\"m_BindYuanBao\":0", "\"m_BindYuanBao\":" + pool.Money.GetMoneyByType(MONEYTYPE.MONEY_BOUND_ZUANSHI)) + yuanBao + "}";
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.Day);
		World.Enter();
		try
		{
			Look();
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			World.Click(Win + "MainPanel/GetPathBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ZhanJiaCSUILogic));
			Assert.True(World.RunUntil(() => World.Find(Main + "Chapter") != null));
			Assert.Equal("第一章·破军", World.Label(Main + "Chapter"));
			Assert.Equal("破军战铠", World.Label(World.Find(Main + "Reward/Grid").transform.GetChild(1).gameObject, "Name"));
			Assert.Equal("今日次数：[5fffb9]0/3", World.Label(Main + "Info/Count"));

			World.Send("GC_Sync_MD {\"m_nIdx\":210,\"m_nData\":" + (today * 100 + 3) + "}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(210) == today * 100 + 3));
			World.Click("ZhanJiaCSUILogic/UICommonTitle/Close");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ZhanJiaCSUILogic) == null));
			UIManager.ShowUI(UIInfo.ZhanJiaCSUILogic);
			Assert.True(World.RunUntil(() => World.Find(Main + "EnterBtn") != null));
			World.Drain();
			World.Click(Main + "EnterBtn");
			Assert.True(World.TipShown(1160054));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestZhanJiaChallenge"));

			World.Send("GC_Sync_MD {\"m_nIdx\":210,\"m_nData\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(210) == 0));
			UIManager.CloseUI(UIInfo.ZhanJiaCSUILogic);
			UIManager.ShowUI(UIInfo.ZhanJiaCSUILogic);
			Assert.True(World.RunUntil(() => World.Find(Main + "EnterBtn") != null));
			World.Click(Main + "EnterBtn");
			Assert.Contains("\"ChallengeId\":101001", World.Sent("CG_RequestZhanJiaChallenge"));
			Assert.Contains("\"CopySceneId\":1601", World.Sent("CG_RequestGoToCopyScene"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1601 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.RunFrames(10);
			// in the trial's copy scene the server's surprise shop (GC_ZhanJiaShopPush) opens ZhanJiaCSShop (594, ChooseYiBaoUI):
			// short of yuanbao a buy shows its tip; with them it sends CG_BuyZhanJiaShop and the answer marks it bought
			World.Send(coin + "0}");
			World.Send("GC_ZhanJiaShopPush {\"ShopId\":101001}");
			World.WaitUI(UIInfo.ZhanJiaCSShop);
			Assert.Equal("经验丹", World.Label("ZhanJiaCSShop/Grid/Goods[2]/Name"));
			Assert.Equal("30", World.Label("ZhanJiaCSShop/Grid/Goods[2]/CurPrice"));
			World.Click("ZhanJiaCSShop/Grid/Goods[2]/BuyBtn");
			Assert.True(World.TipShown(3103));
			World.Send(coin + "100}");
			Assert.True(World.RunUntil(() => pool.Money.GetMoneyByType(1) == 100));
			World.Drain();
			World.Click("ZhanJiaCSShop/Grid/Goods[2]/BuyBtn");
			Assert.Contains("\"ItemId\":101000003", World.Sent("CG_BuyZhanJiaShop"));
			Assert.True(World.RunUntil(() => World.Find("ZhanJiaCSShop/Grid/Goods[2]/Got") != null));
			World.Click("ZhanJiaCSShop/CloseBtn");
			World.Sent("CG_CloseZhanJiaJingXiShop");
			// the first win: the HUD's next button; the shop not bought out, it asks first (ZhanJiaCSNextTip, 596)
			World.Send("GC_CopySceneEnd {\"IsSuccess\":true,\"IsFirstVictory\":true,\"CopySceneId\":1601}");
			const string Next = "UI_MainUI/TopRight/MinMapUI/CopySceneRankUI/TopRight/Top/CopySceneRank/BtnList/ZhanJiaCSNext/ZhanJiaCSNextBtn";
			Assert.True(World.RunUntil(() => World.Find(Next) != null));
			World.Click(Next);
			World.WaitUI(UIInfo.ZhanJiaCSNextTip);
			World.Drain();
			World.Click("ZhanJiaCSNextTip/EnterBtn");
			Assert.Contains("\"IsFreeChallenge\":true", World.Sent("CG_RequestZhanJiaChallenge"));
			Assert.Contains("\"CopySceneId\":1601", World.Sent("CG_RequestGoToCopyScene"));
		}
		finally
		{
			World.Send(restore);
			UIManager.CloseUI(UIInfo.ZhanJiaCSShop);
			UIManager.CloseUI(UIInfo.ZhanJiaCSNextTip);
			World.Send("GC_Sync_MD {\"m_nIdx\":210,\"m_nData\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(210) == 0));
			UIManager.CloseUI(UIInfo.ZhanJiaCSUILogic);
			Reset();
			// back in town even when a move into the copy scene is still on its way
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}
	// The trial's 流光 shop button (mission data 432 still 0) opens the special offer (595): the armour (FB_ShenWangZhanJiaEquip
	// 250001094) for 1280 yuanbao; short of yuanbao the buy shows its tip; with them it sends CG_BuyZhanJiaShopSpecial and the
	// answer closes it and hides the button.
	[Fact]
	public void TheTrialsShopButtonOpensTheSpecialOfferWhoseBuyIsSent()
	{
		const string Main = "ZhanJiaCSUILogic/ZhanJiaCSMain/";
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		string coin = "GC_Sync_Coin {\"m_Money\":" + pool.Money.GetMoneyByType(0) + ",\"m_BindMoney\":" + pool.Money.GetMoneyByType(2)
			+ ",\"m_BindYuanBao\":" + pool.Money.GetMoneyByType(MONEYTYPE.MONEY_BOUND_ZUANSHI) + ",\"m_VipLvl\":" + pool.VipLvl
			+ ",\"m_CardScore\":" + pool.Money.GetMoneyByType(8) + ",\"m_IsNoTip\":true,\"m_YuanBao\":";
		int yuanBao = pool.Money.GetMoneyByType(1);
		World.Enter();
		try
		{
			World.Send(coin + "0}");
			Assert.True(World.RunUntil(() => pool.m_Money.GetMoney_YuanBao() == 0));
			Look();
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			World.Click(Win + "MainPanel/GetPathBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ZhanJiaCSUILogic));
			Assert.True(World.RunUntil(() => World.Find(Main + "LSShopBtn") != null));
			World.Click(Main + "LSShopBtn");
			World.WaitUI(UIInfo.ZhanJiaItemShop);
			Assert.Equal("流光战靴", World.Label("ZhanJiaItemShop/Name"));
			Assert.Equal("1280", World.Label("ZhanJiaItemShop/Price"));
			World.Drain();
			World.Click("ZhanJiaItemShop/OKBtn");
			Assert.True(World.TipShown(9109));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_BuyZhanJiaShopSpecial"));
			World.Send(coin + "2000}");
			Assert.True(World.RunUntil(() => pool.m_Money.GetMoney_YuanBao() == 2000));
			World.Click("ZhanJiaItemShop/OKBtn");
			World.Sent("CG_BuyZhanJiaShopSpecial");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ZhanJiaItemShop) == null && World.Find(Main + "LSShopBtn") == null));
		}
		finally
		{
			World.Send(coin + yuanBao + "}");
			World.Send("GC_Sync_MD {\"m_nIdx\":432,\"m_nData\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(432) == 0));
			UIManager.CloseUI(UIInfo.ZhanJiaItemShop);
			UIManager.CloseUI(UIInfo.ZhanJiaCSUILogic);
			Reset();
			World.Enter();
		}
	}
	// From season 2 the trial has its 画卷 tab (child 1, ZhanJiaCSPaint 8002): the painting's level and exp (the server's
	// armour data) and FB_ShenWangZhanJiaPaintingReward's season-2 rows, one cell a level; a reached, unclaimed level's
	// reward sends CG_GetPaintingReward type 2 and the server's claimed list marks it got.
	[Fact]
	public void InSeasonTwoThePaintingTabListsTheLevelsAndAReachedRewardIsClaimed()
	{
		const string Paint = "ZhanJiaCSUILogic/ZhanJiaCSPaint/";
		const string Preview = "ZhanJiaPaintingRewardPreview/";
		string season2 = Login.Replace("\"SeasonId\":1", "\"SeasonId\":2").Replace("\"CurrSeasonId\":1,", "\"CurrSeasonId\":2,")
			.Replace("\"ZhanJiaPaintingData\":{}", "\"ZhanJiaPaintingData\":{\"PaintingLevel\":3,\"PaintingExp\":40,\"PaintingPayId\":0,\"RewardLevelList\":[1002],"
				+ "\"PaintingRewDataList\":[{\"TabId\":1,\"num\":3,\"RewStatus\":0},{\"TabId\":2,\"num\":2,\"RewStatus\":0}]}");
		World.Enter();
		try
		{
			World.Send(season2);
			Look();
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			World.Click(Win + "MainPanel/GetPathBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ZhanJiaCSUILogic));
			World.Find("ZhanJiaCSUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Paint + "Reward/Level") != null));
			Assert.Equal("3", World.Label(Paint + "Reward/Level"));
			Assert.Equal("40/100", World.Label(Paint + "Reward/ExpCost"));
			// the list starts at level 2 (claimed), level 3 reached and not claimed
			Assert.Equal("2", World.Label(Paint + "Reward/Scroll/Grid/1/Level"));
			Assert.NotNull(World.Find(Paint + "Reward/Scroll/Grid/1/NormalGet"));
			Assert.Null(World.Find(Paint + "Reward/Scroll/Grid/2/NormalGet"));
			World.Drain();
			World.Click(Paint + "Reward/Scroll/Grid/2/Normal");
			Assert.Contains("\"Type\":2", World.Sent("CG_GetPaintingReward"));
			Assert.True(World.RunUntil(() => World.Find(Paint + "Reward/Scroll/Grid/2/NormalGet") != null));
			// the answer's items show one by one (PaintShowPanel, 599); its OK closes it
			World.WaitUI(UIInfo.PaintShowPanel);
			Assert.True(World.RunUntil(() => World.Find("PaintShowPanel/Grid").transform.childCount == 2));
			Assert.Equal("强化石", World.Label(World.Find("PaintShowPanel/Grid").transform.GetChild(0).gameObject, "Item/Name"));
			World.Click("PaintShowPanel/OKBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.PaintShowPanel) == null));
			// the mission tab: today's missions (FB_ShenWangZhanJiaPaintingMiss), an unfinished one's go button to a closed
			// function (吞噬, 68) shows its tip; a finished one's claim sends type 1 and is marked got
			World.Click(Paint + "MissionTab");
			var missions = World.Find(Paint + "Mission/Scroll/Grid").transform;
			Assert.Equal(2, missions.childCount);
			var done = missions.GetChild(0).gameObject;
			Assert.Equal("战甲试炼", World.Label(done, "Name"));
			World.Click(missions.GetChild(1).gameObject, "BeStrongBtn");
			Assert.True(World.TipShown(30050045));
			World.Drain();
			World.Click(done, "LingQuBtn");
			Assert.Contains("\"Type\":1", World.Sent("CG_GetPaintingReward"));
			Assert.True(World.RunUntil(() => done.transform.Find("AlreadyGet").gameObject.activeSelf));
			World.Click(Paint + "RewardTab");
			// buying levels (600, over the trial): one level, 3 -> 4, with its reward; fewer than one shows tip 60000051
			World.Click(Paint + "Reward/BuyLevelBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ZhanJiaPaintingBuyLevel));
			Assert.Equal("3", World.Label("BuyPaintLevelPanel/CurLevel"));
			Assert.Equal("4", World.Label("BuyPaintLevelPanel/TargetLevel"));
			Assert.Equal(1, World.Find("BuyPaintLevelPanel/Scroll/Grid").transform.childCount);
			World.Click("BuyPaintLevelPanel/SubBtn");
			Assert.True(World.TipShown(60000051));
			World.Drain();
			World.Click("BuyPaintLevelPanel/BuyBtn");
			Assert.Contains("\"Level\":1", World.Sent("CG_BuyPaintingLevel"));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ZhanJiaPaintingBuyLevel) == null && World.Label(Paint + "Reward/Level") == "4"));
			// the reward preview (over the trial): the season's rewards summed, one cell an item, and the paid ones' value
			World.Click(Paint + "Reward/PreviewBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ZhanJiaPaintingRewardPreview));
			Assert.Equal(3, World.Find(Preview + "Low/Grid").transform.childCount);
			Assert.Equal(1, World.Find(Preview + "High/Grid").transform.childCount);
			Assert.Equal("6480", World.Label(Preview + "TotalValue"));
			World.Click(Preview + "CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ZhanJiaPaintingRewardPreview) == null));
			// the unlock (597, over the trial): the season's paid rewards summed (one item, 101000002) in both tiers, their values and
			// prices; the low tier goes to the payment stand-in, the high one asks the server (CG_BuyTianYuGift_Ask); both stay unpaid
			World.Click(Paint + "Reward/LevelUpBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ZhanJiaPaintingBuyPanel));
			Assert.Equal(1, World.Find("BuyPaintPanel/Low/Grid").transform.childCount);
			Assert.Equal(1, World.Find("BuyPaintPanel/High/Grid").transform.childCount);
			Assert.Equal("6480", World.Label("BuyPaintPanel/LowValue"));
			Assert.Equal("12800", World.Label("BuyPaintPanel/HighValue"));
			Assert.Equal("128元", World.Label("BuyPaintPanel/HighBtn/Label"));
			World.Click("BuyPaintPanel/LowBtn");
			Assert.Contains("|411|shark.gift.huajuan1|0|1|6800|", Utils.LastPayOrder);
			Assert.False(Utils.LastPayPaid);
			World.Drain();
			World.Click("BuyPaintPanel/HighBtn");
			Assert.Contains("\"id\":412", World.Sent("CG_BuyTianYuGift_Ask"));
			Assert.NotNull(World.Find("BuyPaintPanel/LowBtn"));
			Assert.Null(World.Find("BuyPaintPanel/LowFinish"));
			World.Click("BuyPaintPanel/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ZhanJiaPaintingBuyPanel) == null));
			// at the last level (8, FB_ShenWangZhanJiaPaintingReward ends at 1008) buying a level shows tip 1160050
			World.Send(season2.Replace("\"PaintingLevel\":3", "\"PaintingLevel\":8"));
			World.Click(Paint + "Reward/BuyLevelBtn");
			Assert.True(World.TipShown(1160050));
			Assert.Null(World.UI(UIInfo.ZhanJiaPaintingBuyLevel));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ZhanJiaPaintingRewardPreview);
			UIManager.CloseUI(UIInfo.ZhanJiaPaintingBuyPanel);
			GameManager.gameManager.PlayerDataPool.RMBGiftCDList.RemoveAll(cd => cd.RMBId == 411 || cd.RMBId == 412);
			UIManager.CloseUI(UIInfo.ZhanJiaPaintingBuyLevel);
			UIManager.CloseUI(UIInfo.ZhanJiaCSUILogic);
			Reset();
		}
	}

	// The trial's rank tab (8003; season 1 hides 画卷, so it is the second tab): the window asked CG_LookZhanJiaRankAsk on
	// opening; the server's list shows with the role's own row; a row's click asks that player's details.
	[Fact]
	public void TheTrialsRankTabListsTheServersRankAndTheRolesPlace()
	{
		const string Rank = "ZhanJiaCSUILogic/ZhanJiaCSRank/";
		World.Enter();
		try
		{
			Look();
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			World.Click(Win + "MainPanel/GetPathBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ZhanJiaCSUILogic));
			World.Sent("CG_LookZhanJiaRankAsk");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_RankList?.Count == 3));
			World.Find("ZhanJiaCSUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Rank + "Self/Name") != null));
			Assert.Equal("Mobai", World.Label(Rank + "Scroll/Grid/0/Name"));
			Assert.Equal("第5关", World.Label(Rank + "Scroll/Grid/0/Tower"));
			Assert.Equal("Qingfeng", World.Label(Rank + "Scroll/Grid/2/Name"));
			Assert.Equal("Lanxi", World.Label(Rank + "Self/Name"));
			Assert.Equal("2", World.Label(Rank + "Self/RankNum"));
			World.Click(Rank + "Scroll/Grid/0");
			Assert.Contains("\"TargetGuid\":100002", World.Sent("CG_ZhanJiaLadderData"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ZhanJiaCSUILogic);
			Reset();
		}
	}

	// The window's TrainBtn opens the training panel on the worn core: its make level, next level and cost (300 points);
	// the make sends CG_ZhanJiaMakeOrPractice and the server's answer shows level 1; level 2 asks 500 of 200: tip 1150037.
	[Fact]
	public void TheTrainingPanelMakesTheCoreAndThenLacksPoints()
	{
		const string T = Win + "TrainPanel/";
		World.Enter();
		try
		{
			Look();
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			World.Click(Win + "MainPanel/TrainBtn");
			Assert.True(World.RunUntil(() => World.Find(T + "Make/Level/Cur") != null));
			Assert.Equal("破军战盔", World.Label(World.Find(T + "Left/ScrollView/Grid").transform.GetChild(0).gameObject, "Item/Name"));
			Assert.Equal("+0", World.Label(T + "Make/Level/Cur"));
			Assert.Equal("+1", World.Label(T + "Make/Level/Next"));
			Assert.Equal("300/100", World.Label(T + "Make/Down/Cost"));
			World.Drain();
			World.Click(T + "Make/Down/QHBtn");
			Assert.Contains("\"Component\":1", World.Sent("CG_ZhanJiaMakeOrPractice"));
			Assert.True(World.RunUntil(() => World.Label(T + "Make/Level/Cur") == "+1"));
			Assert.EndsWith("/500", World.Label(T + "Make/Down/Cost"));
			World.Drain();
			World.Click(T + "Make/Down/QHBtn");
			Assert.True(World.TipShown(1150037));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_ZhanJiaMakeOrPractice"));
		}
		finally
		{
			Reset();
		}
	}
}
