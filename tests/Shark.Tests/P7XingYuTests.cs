using Shark;
using Xunit;

// 星域 (the star domain), as the player reaches it: the top-right menu's MoYu item opens MoYuUILogic (863) on its racing
// page: the season's tickets, score and ranks, and the star map of group 1 (FB_StarCraftMap) with the server's stars;
// a star opens its info (633): score, power and the contributors; its mass button sends CG_XingYuJiJie_Ask and the
// server's answer starts the mass's cool-down. A star already taken shows its tip instead. The notice tab asks
// CG_StarCraftOccupyNotice_Ask and lists the server's latest occupations (StarCraft), the latest first. A taken star's
// daily award is claimed (CG_XingYuReward_Ask, type 3) and the server's star data darkens its button. A star's mop-up
// (CG_MopUpCopyScene_Ask, type 4) brings the card draw (3343); a card sends CG_XingYuReward_Ask type 4 and turns over.
[Collection("network")]
public class P7XingYuTests
{
	const string Map = "MoYuUILogic/MainPanel/RacingMainUILogic/";

	static void OpenStar(int starId)
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/MoYu");
		World.WaitUI(UIInfo.MoYuUILogic);
		World.Sent("CG_XingYuData_Ask");
		Assert.True(World.RunUntil(() => World.Find(Map + "XingYuTu/Stars/" + starId + "/Icon") != null));
		Assert.Equal("门票：3", World.Label(Map + "MenPiao"));
		World.Click(Map + "XingYuTu/Stars/" + starId + "/Icon");
		World.WaitUI(UIInfo.XingYuTuStarInfoPanel);
		World.Drain();
	}

	static void Close()
	{
		GameManager.gameManager.XingYuRacingManager.UpdateJiJieInfo(null);
		UIManager.CloseUI(UIInfo.XingYuTuStarInfoPanel);
		UIManager.CloseUI(UIInfo.MoYuUILogic);
	}

	[Fact]
	public void TheMenuOpensTheStarMapAndAStarsMassIsSent()
	{
		World.Enter();
		try
		{
			OpenStar(1003);
			Assert.Equal("天璇星", World.Label("XingYuTuStarInfoPanel/UICommonTitle/Title"));
			Assert.Equal("300/2000", World.Label("XingYuTuStarInfoPanel/NeedScore"));
			Assert.Equal("Qingfeng", World.Label("XingYuTuStarInfoPanel/Rank/Grid/RankItem/Name"));
			World.Click("XingYuTuStarInfoPanel/MassBtn");
			Assert.Contains("\"StarID\":1003", World.Sent("CG_XingYuJiJie_Ask"));
			Assert.True(World.RunUntil(() => World.Find("XingYuTuStarInfoPanel/NotMassBtn/CD") != null));
			Assert.Null(World.Find("XingYuTuStarInfoPanel/MassBtn"));
		}
		finally
		{
			Close();
		}
	}

	// The star's fight: CombatBtn sends CG_XingYuEnterCopy_Ask and the server moves the role into the star's copy scene;
	// the server's end there opens the end window's star page.
	const string End = "PveCopyEndUI/MainPanel/XingYuWin/";
	[Fact]
	public void AStarsFightGoesIntoItsCopySceneWhoseEndShowsTheStarPage()
	{
		World.Enter();
		try
		{
			OpenStar(1003);
			World.Click("XingYuTuStarInfoPanel/CombatBtn");
			Assert.Contains("\"StarID\":1003", World.Sent("CG_XingYuEnterCopy_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1901 && World.UI(UIInfo.LoadingWindow) == null, 30));
			// the server's end (star copy scene 2201): the end window's star page (time, exp, rewards); a click on it leaves
			World.Send("GC_CopySceneEnd {\"IsSuccess\":true,\"CopySceneId\":2201,\"CurTimeCost\":95,\"Exp\":8000,\"RewardItemId\":[101000001],\"RewardItemCount\":[3]}");
			Assert.NotNull(World.WaitUI(UIInfo.PveCopyEndUI));
			Assert.True(World.RunUntil(() => World.Label(End + "Exit") == "返回(10)"));
			Assert.Equal("8000", World.Label(End + "Exp"));
			Assert.Equal("00:01:35", World.Label(End + "Time"));
			Assert.Equal("强化石", World.Label(World.Find(End + "Reward/Grid").transform.GetChild(0).gameObject, "Name"));
			World.Drain();
			World.Click("PveCopyEndUI/Mask");
			World.Sent("CG_OptOnCSEnd");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			Close();
			UIManager.CloseUI(UIInfo.PveCopyEndUI);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	[Fact]
	public void ATakenStarsMassShowsItsTip()
	{
		World.Enter();
		try
		{
			OpenStar(1002);
			Assert.Equal("1000/1000", World.Label("XingYuTuStarInfoPanel/NeedScore"));
			World.Click("XingYuTuStarInfoPanel/MassBtn");
			Assert.True(World.TipShown(1662968));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_XingYuJiJie_Ask"));
		}
		finally
		{
			Close();
		}
	}

	[Fact]
	public void ATakenStarsDailyAwardIsClaimed()
	{
		World.Enter();
		try
		{
			OpenStar(1002);
			UISprite award = World.Find("XingYuTuStarInfoPanel/GetAwardBtn").GetComponent<UISprite>();
			Assert.Equal(UnityEngine.Color.white, award.color);
			World.Click("XingYuTuStarInfoPanel/GetAwardBtn");
			string ask = World.Sent("CG_XingYuReward_Ask");
			Assert.Contains("\"RewardType\":3", ask);
			Assert.Contains("\"Id\":1002", ask);
			// the server's star data marks the award taken: the button darkens
			Assert.True(World.RunUntil(() => award.color == UnityEngine.Color.black));
		}
		finally
		{
			Close();
		}
	}

	[Fact]
	public void TheNoticeTabListsTheOccupations()
	{
		World.Enter();
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/MoYu");
			World.WaitUI(UIInfo.MoYuUILogic);
			World.Find("MoYuUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			World.Sent("CG_StarCraftOccupyNotice_Ask");
			const string Grid = "MoYuUILogic/MainPanel/MoYuNoticePanel/ScrollView/Grid";
			Assert.True(World.RunUntil(() => World.Find(Grid) != null && World.Find(Grid).transform.childCount == 2));
			Assert.Contains("Qingfeng（Shark二服）击败了星域核心守卫", World.Label(World.Find(Grid).transform.GetChild(0).gameObject, "Label"));
			Assert.Contains("Mobai（Shark一服）击败了天枢星守卫", World.Label(World.Find(Grid).transform.GetChild(1).gameObject, "Label"));
		}
		finally
		{
			// back to the racing tab, which the window remembers
			World.Find("MoYuUILogic/Tabs/Grid").transform.GetChild(0).gameObject.SendMessage("OnClick");
			Close();
		}
	}

	[Fact]
	public void AStarsMopUpDrawsACard()
	{
		World.Enter();
		const string Draw = "UI_XingYu_CopySceneFanPai/Cards/";
		try
		{
			OpenStar(1002);
			World.Click("XingYuTuStarInfoPanel/SweepBtn");
			World.WaitUI(UIInfo.MessageBox);
			World.Click("MessageBox/OKBtn");
			Assert.Contains("\"Type\":4", World.Sent("CG_MopUpCopyScene_Ask"));
			World.WaitUI(UIInfo.UI_XingYu_CopySceneFanPai);
			Assert.Equal(3, World.Find(Draw.TrimEnd('/')).transform.childCount);
			World.Click(Draw + "Card/Back");
			Assert.Contains("\"RewardType\":4", World.Sent("CG_XingYuReward_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Draw + "Card/Label") == "强化石*5"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.UI_XingYu_CopySceneFanPai);
			Close();
		}
	}

	[Fact]
	public void TooFewTicketsForTheMopUpShowTheTip()
	{
		World.Enter();
		try
		{
			OpenStar(1003);
			// one ticket left: 天璇星's mop-up costs two
			World.Send("GC_UpdateXingYuData_Ret {\"MenPiao\":1,\"MissionList\":[],\"RewardInfo\":{}}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.XingYuRacingManager.MenPiaoNum == 1));
			World.Click("XingYuTuStarInfoPanel/SweepBtn");
			Assert.True(World.TipShown(1662961));
		}
		finally
		{
			Close();
			// the entering data's season: three tickets (GC_XingYuData_Ret after the login path's GC_UpdateXingYuData_Ret)
			World.Send("GC_UpdateXingYuData_Ret {\"SeasonStartDate\":0,\"MenPiao\":3,\"MenPiaoRate\":50,\"UserScore\":1200,\"LeftScore\":0,\"RewardInfo\":{\"DayGetMenPiao\":0}}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.XingYuRacingManager.MenPiaoNum == 3));
		}
	}

	// In the star's copy scene the server's rank with the damage (GC_GetCSRank) sets the total damage; a rank with no one
	// in it puts it back to 0.
	[Fact]
	public void AnEmptyRankInTheStarsCopySceneZeroesTheDamage()
	{
		World.Enter();
		try
		{
			OpenStar(1003);
			World.Click("XingYuTuStarInfoPanel/CombatBtn");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1901 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Send("GC_GetCSRank {\"RankData\":[{\"Guid\":100001,\"RankId\":1,\"Group\":0,\"LongParam1\":500}]}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.XingYuCopySceneTotalDamage == 500));
			World.Send("GC_GetCSRank {\"RankData\":[]}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.XingYuCopySceneTotalDamage == 0));
		}
		finally
		{
			Close();
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}
}
