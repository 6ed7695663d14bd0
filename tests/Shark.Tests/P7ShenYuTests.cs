using Shark;
using Xunit;

// ShenYu (神域), as the player reaches it: the top-right menu's ShenYu item opens ShenYuUILogic (628) on its ShenYu page,
// which asks CG_ShenYuDataAsk: the three camps ranked by merit (the role's own camp marked), today's merit, flags, title
// and kills; the salary's claim sends CG_RequestShenYuFengLuReward (no reply: the page marks it claimed itself).
[Collection("network")]
public class P7ShenYuTests
{
	const string ShenYuItem = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/ShenYu";
	const string Page = "ShenYuUILogic/MainPanel/ShenYuMainPanel/";

	static void Open()
	{
		World.Click(ShenYuItem);
		Assert.NotNull(World.WaitUI(UIInfo.ShenYuUILogic));
		World.Sent("CG_ShenYuDataAsk");
		Assert.True(World.RunUntil(() => World.Label(Page + "Today/Kill") == "7"));
	}

	[Fact]
	public void TheMenuOpensTheCampsAndTheSalaryIsClaimed()
	{
		World.Enter();
		Open();
		try
		{
			Assert.Equal("苍澜营", World.Label(Page + "Left/Grid/0/Name"));
			Assert.Equal("4100", World.Label(Page + "Left/Grid/0/ZhanGong"));
			Assert.Equal("赤焰营", World.Label(Page + "Left/Grid/1/Name"));
			Assert.NotNull(World.Find(Page + "Left/Grid/1/MyCamp"));
			Assert.Null(World.Find(Page + "Left/Grid/0/MyCamp"));
			Assert.Equal("[f9d50f]300[-]/1000", World.Label(Page + "Today/ZhanGong"));
			Assert.Equal("神域勇士[f9d50f]1500[-]/3000", World.Label(Page + "Today/XunXian"));

			World.Click(Page + "SalaryBtn");
			Assert.Equal("俸禄封号：神域勇士", World.Label(Page + "Salary/Content/XunXian"));
			Assert.Equal("上周结果：胜利", World.Label(Page + "Salary/Content/Result"));
			Assert.Null(World.Find(Page + "Salary/Content/YiLingQu"));
			World.Click(Page + "Salary/Content/GetBtn");
			World.Sent("CG_RequestShenYuFengLuReward");
			Assert.NotNull(World.Find(Page + "Salary/Content/YiLingQu"));
			Assert.Null(World.Find(Page + "Salary/Content/GetBtn"));
		}
		finally
		{
			GameManager.gameManager.PlayerDataPool.ShenYuData.bGetSalary = false;
			World.Click("ShenYuUILogic/UICommonTitle/Close");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ShenYuUILogic) == null));
		}
	}

	[Fact]
	public void TheEnterButtonTakesTheRoleIntoShenYuWhereItShowsItsTip()
	{
		World.Enter();
		// the enter button asks the server, which moves the role into ShenYu
		Open();
		World.Drain();
		World.Click(Page + "EnterBtn");
		try
		{
			Assert.Contains("\"BossId\":1351", World.Sent("CG_GoToWanMoDao"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1360 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.RunFrames(10);
			Open();
			World.Drain();
			World.Click(Page + "EnterBtn");
			Assert.True(World.TipShown(99245));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_GoToWanMoDao"));
		}
		finally
		{
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}
	// The page's rank (629): the camps on the left; 苍澜营's personal merit tab sends CG_RequestShenYuRankData (camp 2,
	// class 1) and the server's list shows on the right.
	[Fact]
	public void TheRankListsAnotherCampsMerit()
	{
		const string Rank = "ShenYuRank/";
		World.Enter();
		Open();
		try
		{
			World.Click(Page + "RankBtn");
			Assert.NotNull(World.WaitUI(UIInfo.ShenYuRank));
			Assert.Equal("苍澜营", World.Label(Rank + "Left/Scroll/Grid/Main/1/Name"));
			World.Click(Rank + "Left/Scroll/Grid/Main/1");
			Assert.Equal("个人战功", World.Label(Rank + "Left/Scroll/Grid/Sub/0/UnSelect/Name"));
			World.Click(Rank + "Left/Scroll/Grid/Sub/0");
			Assert.Contains("\"Camp\":2", World.Sent("CG_RequestShenYuRankData"));
			Assert.True(World.RunUntil(() => World.Find(Rank + "Right/Scroll/Grid/0/Name") != null && World.Label(Rank + "Right/Scroll/Grid/0/Name") == "Mobai"));
			Assert.Equal("Qingfeng", World.Label(Rank + "Right/Scroll/Grid/1/Name"));
			Assert.Equal("苍澜营", World.Label(Rank + "Right/Scroll/Grid/0/Camp"));
			Assert.Equal("战功", World.Label(Rank + "Header/Power"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ShenYuRank);
			UIManager.CloseUI(UIInfo.ShenYuUILogic);
		}
	}

	// The window's tabs (FB_UIInfo 628, ShenYuUILogic.TabType): 战功奖励 (child 2) lists FB_ShenYuFengHaoBase's titles against
	// the role's merit (1500: 神域勇士 reached, 神域统领 not); 公告 (child 4) asks the cross-server drop notices
	// (CG_WorldDropNotice_Ask) and lists the server's two, the pinned first.
	[Fact]
	public void TheRewardTabListsTheTitlesAndTheNoticeTabTheServersDrops()
	{
		const string Grid = "ShenYuUILogic/MainPanel/ShenYuNotice/List/Scroll View/Grid";
		World.Enter();
		Open();
		try
		{
			World.Find("ShenYuUILogic/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find("ShenYuUILogic/MainPanel/ZhanGongReward/ZhanGong") != null));
			Assert.Equal("1500", World.Label("ShenYuUILogic/MainPanel/ZhanGongReward/ZhanGong"));
			UnityEngine.Transform titles = World.Find("ShenYuUILogic/MainPanel/ZhanGongReward/Scroll/Grid").transform;
			UnityEngine.Transform brave = null, leader = null;
			for (int i = 0; i < titles.childCount; i++)
			{
				string name = titles.GetChild(i).Find("Name").GetComponent<UILabel>().text;
				if (name == "神域勇士") brave = titles.GetChild(i);
				if (name == "神域统领") leader = titles.GetChild(i);
			}
			Assert.True(brave.Find("Reached").gameObject.activeSelf);
			Assert.False(leader.Find("Reached").gameObject.activeSelf);
			World.Drain();
			World.Find("ShenYuUILogic/Tabs/Grid").transform.GetChild(4).gameObject.SendMessage("OnClick");
			Assert.Contains("\"AskType\":0", World.Sent("CG_WorldDropNotice_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Grid) != null && World.Find(Grid).transform.childCount == 2));
			Assert.Contains("[Qingfeng][/url]在神域击杀神魔守将", World.Find(Grid).transform.GetChild(0).Find("Label").GetComponent<UILabel>().text);
			Assert.Contains("[Mobai][/url]在神域击杀神魔守将", World.Find(Grid).transform.GetChild(1).Find("Label").GetComponent<UILabel>().text);
		}
		finally
		{
			UIManager.AddCacheUIInfoToUI(UIInfo.ShenYuUILogic, 0);
			UIManager.CloseUI(UIInfo.ShenYuUILogic);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ShenYuUILogic) == null));
		}
	}
}
