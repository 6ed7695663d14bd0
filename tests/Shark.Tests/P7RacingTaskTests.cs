using Shark;
using Xunit;

// 星域任务 (the star domain's ticket missions, 634), as the player reaches it: the top-right menu's MoYu item opens the
// star domain (863) on its racing page; its task button opens RacingTaskLogic: the server's ticket missions of the
// challenge kind (FB_XingYuTicketMission) with their progress, and the daily ticket rewards (FB_XingYuTicketBonus); a
// reached stage's claim sends CG_XingYuReward_Ask (RACING_AWARD_TYPE.TASK) and the server's data shows the next stage.
// Outside the star domain's opening (the server config's IsShenYuOpen off) the task button shows tip 1662973.
[Collection("network")]
public class P7RacingTaskTests
{
	const string Racing = "MoYuUILogic/MainPanel/RacingMainUILogic/";
	const string Tasks = "RacingTaskLogic/Task/Scroll/Grid";

	static void OpenRacing()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/MoYu");
		World.WaitUI(UIInfo.MoYuUILogic);
		World.Sent("CG_XingYuData_Ask");
		Assert.True(World.RunUntil(() => World.Find(Racing + "TaskBtn") != null));
		World.Drain();
	}

	static UnityEngine.GameObject Task(int i)
	{
		return World.Find(Tasks).transform.GetChild(i).gameObject;
	}

	[Fact]
	public void TheTaskButtonListsTheTicketMissionsAndAReachedStageIsClaimed()
	{
		World.Enter();
		try
		{
			OpenRacing();
			World.Click(Racing + "TaskBtn");
			Assert.NotNull(World.WaitUI(UIInfo.RacingTaskLogic));
			Assert.True(World.RunUntil(() => World.Find(Tasks) != null && World.Find(Tasks).transform.childCount == 2));
			Assert.Equal("星域任务", World.Label("RacingTaskLogic/UICommonTitle/Title"));
			Assert.Equal("挑战星域守卫3/3次", World.Label(Task(0), "Desc"));
			Assert.Equal("击杀世界首领1/2次", World.Label(Task(1), "Desc"));
			Assert.True(Task(1).transform.Find("GoToBtn").gameObject.activeSelf);
			Assert.Equal("今日获得门票0/10", World.Label(World.Find("RacingTaskLogic/Award/Scroll/Grid").transform.GetChild(0).gameObject, "Desc"));
			World.Click(Task(0), "GetBtn");
			Assert.Equal("CG_XingYuReward_Ask {\"RewardType\":0,\"Id\":3001}", World.Sent("CG_XingYuReward_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Task(0), "Desc") == "挑战星域守卫3/5次"));
			Assert.False(Task(0).transform.Find("GetBtn").gameObject.activeSelf);
		}
		finally
		{
			World.Send("GC_UpdateXingYuData_Ret {\"SeasonStartDate\":0,\"MenPiao\":3,\"MenPiaoRate\":50,\"UserScore\":1200,\"LeftScore\":0,"
				+ "\"MissionList\":[{\"StarCraftMissionId\":3001,\"RewardStageIDs\":[0],\"CurProgress\":3},{\"StarCraftMissionId\":3002,\"RewardStageIDs\":[],\"CurProgress\":1}],"
				+ "\"RewardInfo\":{\"DayGetMenPiao\":0,\"StarStatus\":[{\"StarID\":1002,\"StarIDRewardStatus\":1},{\"StarID\":1003,\"StarIDRewardStatus\":0}]}}");
			UIManager.CloseUI(UIInfo.RacingTaskLogic);
			UIManager.CloseUI(UIInfo.MoYuUILogic);
		}
	}

	// The racing page's point award (636, display only): the stars taken of each kind against FB_StarCraftSet's limits and
	// FB_XingYuReward's rows with their items.
	[Fact]
	public void ThePointAwardListsTheStarKindsAndTheirRewards()
	{
		World.Enter();
		try
		{
			OpenRacing();
			World.Click(Racing + "PointAwardBtn");
			Assert.NotNull(World.WaitUI(UIInfo.RacingPointAwardLogic));
			Assert.Equal("积分奖励", World.Label("RacingPointAwardLogic/UICommonTitle/Title"));
			Assert.Equal("中州星辉：0/1", World.Label("RacingPointAwardLogic/Point1"));
			Assert.Equal("一级星辉：0/8", World.Label("RacingPointAwardLogic/Point4"));
			UnityEngine.Transform rows = World.Find("RacingPointAwardLogic/Grid").transform;
			Assert.Equal(2, rows.childCount);
			Assert.Equal("三级星辉：", World.Label(rows.GetChild(1).gameObject, "Name"));
			Assert.Equal(2, rows.GetChild(1).Find("Scroll/Grid").childCount);
			// the rank (635): the servers the server answers CG_XingYuRank_Ask with; its title's close closes it
			UIManager.CloseUI(UIInfo.RacingPointAwardLogic);
			Assert.True(World.RunUntil(() => World.Find(Racing + "RankBtn") != null));
			World.Click(Racing + "RankBtn");
			Assert.Contains("\"XingYuRankType\":1", World.Sent("CG_XingYuRank_Ask"));
			Assert.True(World.RunUntil(() => World.Find("RacingRankLogic/MyRank/RankItem") != null));
			Assert.Equal("Shark一服", World.Label("RacingRankLogic/MyRank/RankItem/Labels/Server"));
			World.Click("RacingRankLogic/UICommonTitle/Close");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.RacingRankLogic) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.RacingPointAwardLogic);
			UIManager.CloseUI(UIInfo.RacingRankLogic);
			UIManager.CloseUI(UIInfo.MoYuUILogic);
		}
	}

	[Fact]
	public void OutsideTheStarDomainsOpeningTheTaskButtonShowsItsTip()
	{
		World.Enter();
		ServerConfig config = GameManager.gameManager.ServerCfg;
		try
		{
			OpenRacing();
			config.IsShenYuOpen = false;
			World.Click(Racing + "TaskBtn");
			Assert.True(World.TipShown(1662973));
			Assert.Null(World.UI(UIInfo.RacingTaskLogic));
		}
		finally
		{
			config.IsShenYuOpen = true;
			UIManager.CloseUI(UIInfo.MoYuUILogic);
		}
	}
}
