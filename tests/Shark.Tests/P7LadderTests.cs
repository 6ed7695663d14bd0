using System;
using Shark;
using UnityEngine;
using Xunit;

// Ladder (天梯): the activity hall's time-limited 天梯 sends CG_LadderData {1}; the server's ladder data opens the ladder
// window (347) on its match tab (sub-panel 6201) with the role's record, rank and tries. In ladder time (Monday
// 21:00-22:00 on the server's clock) the match button sends CG_ApplySoloMatch and the opponent found shows; outside
// it the match shows its tip (1662278) and sends nothing.
[Collection("network")]
public class P7LadderTests
{
	const string Tab = "LadderUIControl/MainPanel/LadderMatchUILogic/";

	// the server's clock set to the given local time (a pong answering a ping sent now)
	static void SetServerClock(DateTime at)
	{
		long now = ServerTimeHelper.CurLocalTime;
		World.Send("Msg_Pong {\"send_ping_time\":" + now + ",\"send_pong_time\":" + at.Ticks / TimeSpan.TicksPerMillisecond + "}");
		Assert.True(World.RunUntil(() => Math.Abs(ServerTimeHelper.CurServerTime - at.Ticks / TimeSpan.TicksPerMillisecond) < 60000));
	}

	static void OpenLadder()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		Transform kinds = World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform;
		kinds.GetChild(1).gameObject.SendMessage("OnClick");
		World.RunFrames(2);
		Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
		GameObject ladder = null;
		for (int i = 0; i < items.childCount; i++)
		{
			if (World.Label(items.GetChild(i).gameObject, "Name") == "天梯")
			{
				ladder = items.GetChild(i).gameObject;
			}
		}
		Assert.NotNull(ladder);
		World.Drain();
		World.Click(ladder, "CanJoinBtn");
		Assert.Equal("CG_LadderData {\"LadderType\":1}", World.Sent("CG_LadderData"));
		World.WaitUI(UIInfo.LadderUIControl);
		Assert.True(World.RunUntil(() => World.Find(Tab + "MatchBtn") != null));
	}

	[Fact]
	public void TheHallsLadderShowsTheRecordAndInLadderTimeTheMatchFindsAnOpponent()
	{
		World.Enter();
		DateTime now = DateTime.Now;
		SetServerClock(now.Date.AddDays(((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7).AddHours(21.5));
		try
		{
			OpenLadder();
			Assert.Equal("20", World.Label(Tab + "Record/Total"));
			Assert.Equal("60%", World.Label(Tab + "Record/WinRate"));
			Assert.Equal("青铜", World.Label(Tab + "Rank/Name"));
			Assert.Equal("1200/1500", World.Label(Tab + "Rank/JiFen"));
			Assert.Equal("[FCFFCEFF]10/10", World.Label(Tab + "Count"));
			World.Drain();
			World.Click(Tab + "MatchBtn");
			Assert.Equal("CG_ApplySoloMatch {}", World.Sent("CG_ApplySoloMatch"));
			Assert.True(World.RunUntil(() => World.Label(Tab + "Target/Name") == "Mobai"));
			Assert.Equal("Lv.40", World.Label(Tab + "Target/Level"));
		}
		finally
		{
			GameManager.gameManager.IsLadderMatch = false;
			UIManager.CloseUI(UIInfo.LadderUIControl);
			UIManager.CloseUI(UIInfo.ActivityUI);
			SetServerClock(DateTime.Now);
		}
	}

	[Fact]
	public void OutsideLadderTimeTheMatchShowsItsTipAndAsksNothing()
	{
		World.Enter();
		DateTime now = DateTime.Now;
		SetServerClock(now.Date.AddDays(((int)DayOfWeek.Tuesday - (int)now.DayOfWeek + 7) % 7).AddHours(10));
		try
		{
			OpenLadder();
			World.Drain();
			World.Click(Tab + "MatchBtn");
			Assert.True(World.TipShown(1662278));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_ApplySoloMatch"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LadderUIControl);
			SetServerClock(DateTime.Now);
		}
	}

	// The ladder's end: in the ladder's scene (55) the server's match end (GC_LadderMatch_Ret OptType 8) opens the end
	// window (179) on its ladder page counting down; a click on the window leaves (CG_OptOnCSEnd) and the role is back.
	[Fact]
	public void TheMatchsEndShowsTheLadderPageAndItsMaskLeaves()
	{
		World.Enter();
		World.Send("GC_ENTER_SCENE {\"sceneclass\":55,\"sceneinst\":1,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 55 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Send("GC_LadderMatch_Ret {\"OptType\":8}");
			World.WaitUI(UIInfo.PveCopyEndUI);
			Assert.True(World.RunUntil(() => World.Find("PveCopyEndUI/MainPanel/LadderWin/Exit") != null));
			Assert.StartsWith("返回(", World.Label("PveCopyEndUI/MainPanel/LadderWin/Exit"));
			World.Drain();
			World.Click("PveCopyEndUI/Mask");
			World.Sent("CG_OptOnCSEnd");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.PveCopyEndUI) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.PveCopyEndUI);
			if (GameManager.gameManager.RunningScene != 10)
			{
				World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
				Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			}
			World.Enter();
		}
	}
	// The honour tab (6202): FB_LadderHonor's rewards, the reachable first (300 honour against 100); its GetBtn sends
	// CG_LadderData {3, HonirIndex 1} and the server's data marks it claimed; the one asking 500 stays unreached.
	[Fact]
	public void TheHonourTabClaimsAReachedReward()
	{
		const string Honor = "LadderUIControl/MainPanel/HonorGiftUILogic/";
		World.Enter();
		try
		{
			OpenLadder();
			World.Find("LadderUIControl/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Honor + "Honor") != null));
			Assert.Equal("300", World.Label(Honor + "Honor"));
			Transform grid = World.Find(Honor + "Scroll/Grid").transform;
			Assert.Equal("荣誉达到100可领取", World.Label(grid.GetChild(0).gameObject, "Need"));
			Assert.True(grid.GetChild(1).Find("NoOpenBtn").gameObject.activeSelf);
			World.Click(grid.GetChild(0).gameObject, "GetBtn");
			Assert.Equal("CG_LadderData {\"LadderType\":3,\"HonirIndex\":1}", World.Sent("CG_LadderData"));
			// redrawn: the unreached first, then the claimed
			Assert.True(World.RunUntil(() => grid.GetChild(1).Find("DoneBtn").gameObject.activeSelf));
			Assert.Equal("荣誉达到100可领取", World.Label(grid.GetChild(1).gameObject, "Need"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LadderUIControl);
			UIManager.CloseUI(UIInfo.ActivityUI);
		}
	}
	// The match tab's mission button opens the rank missions (TipLadderMission, EUIType.LadderMissionUI 3336): the ladder data's
	// missions (FB_LadderMission); a done one's claim sends CG_LadderData {4, MissionId} and the server's data marks it claimed.
	[Fact]
	public void TheMissionButtonListsTheRankMissionsAndADoneOneIsClaimed()
	{
		const string Win = "LadderMissionUI/Scroll/Grid/";
		World.Enter();
		try
		{
			OpenLadder();
			World.Click(Tab + "MissionBtn");
			World.WaitUI(UIInfo.LadderMissionUI);
			Assert.Equal("段位任务", World.Label("LadderMissionUI/UICommonTitle/Title"));
			Assert.Equal("参加天梯3场", World.Label(Win + "Item[1]/Limit"));
			Assert.Equal("2/5", World.Label(Win + "Item[2]/Bar/Label"));
			Assert.True(World.Find(Win + "Item[2]/NoOpenBtn") != null);
			World.Drain();
			World.Click(Win + "Item[1]/GetBtn");
			Assert.Equal("CG_LadderData {\"LadderType\":4,\"MissionId\":0}", World.Sent("CG_LadderData"));
			Assert.True(World.RunUntil(() => World.Find(Win + "Item[1]/DoneBtn") != null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LadderMissionUI);
			UIManager.CloseUI(UIInfo.LadderUIControl);
			UIManager.CloseUI(UIInfo.ActivityUI);
		}
	}
	// A round's result from the server (GC_Ladder_Round_Result) opens the round's small result (LadderSmallResUILogic, 357):
	// the round won; undecided, it counts down and closes itself.
	[Fact]
	public void ARoundsResultShowsAndClosesItself()
	{
		World.Enter();
		try
		{
			World.Send("LGC_LadderMatchComplete {\"TargetGuid\":100002,\"TargetName\":\"Mobai\",\"TargetProfession\":30,\"TargetLvl\":40}");
			World.Send("GC_Ladder_Round_Result {\"result\":1}");
			World.WaitUI(UIInfo.LadderSmallResUI);
			Assert.Equal("胜利", World.Label("LadderSmallResUI/Rounds/1/Label"));
			Assert.Equal("", World.Label("LadderSmallResUI/Rounds/2/Label"));
			Assert.True(World.RunUntil(() => World.Label("LadderSmallResUI/CountTime").EndsWith("秒后关闭")));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.LadderSmallResUI) == null, 8));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LadderSmallResUI);
		}
	}
	// The world rank tab (6204) asks CG_LadderData {0}; the server's rank lists the players and the role's own place.
	[Fact]
	public void TheWorldRankTabListsTheServersRank()
	{
		const string Rank = "LadderUIControl/MainPanel/WorldRankUILogic/";
		World.Enter();
		try
		{
			OpenLadder();
			World.Find("LadderUIControl/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick");
			Assert.Contains("\"LadderType\":0", World.Sent("CG_LadderData"));
			Assert.True(World.RunUntil(() => World.Find(Rank + "My/Rank") != null && World.Label(Rank + "My/Rank") == "2"));
			Assert.Equal("Mobai", World.Label(Rank + "Scroll/Grid/0/Name"));
			Assert.Equal("Qingfeng", World.Label(Rank + "Scroll/Grid/2/Name"));
			Assert.Equal("1200", World.Label(Rank + "My/Score"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LadderUIControl);
			UIManager.CloseUI(UIInfo.ActivityUI);
		}
	}
	// The season target tab (6203) lists FB_Ladder's ranks, the highest first, with their rewards (the artifact shown at
	// its level); without function 526 (the role's open functions) the third is skipped. It sends nothing.
	[Fact]
	public void TheSeasonTargetTabListsTheRanksRewards()
	{
		const string Season = "LadderUIControl/MainPanel/SeasonTargetUILogic/";
		World.Enter();
		try
		{
			OpenLadder();
			World.Find("LadderUIControl/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Season + "Scroll/Grid") != null));
			Transform grid = World.Find(Season + "Scroll/Grid").transform;
			Assert.Equal(BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 526) ? 3 : 2, grid.childCount);
			Assert.Equal("1-10", World.Label(grid.GetChild(0).gameObject, "SpecialNum"));
			Assert.Equal("排名", World.Label(grid.GetChild(0).gameObject, "Title1"));
			Assert.Equal("Lv.3", World.Label(grid.GetChild(0).gameObject, "ShenQi/Count"));
			Assert.Equal("11-50", World.Label(grid.GetChild(1).gameObject, "SpecialNum"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LadderUIControl);
			UIManager.CloseUI(UIInfo.ActivityUI);
		}
	}

	// The server's match found (GC_LadderMatch_Ret OptType 1) is answered with CG_LadderMatch_Ask of that kind and session.
	[Fact]
	public void TheServersMatchFoundIsAnsweredWithItsKind()
	{
		World.Enter();
		World.Drain();
		World.Send("GC_LadderMatch_Ret {\"OptType\":1,\"GuestSession\":\"s7\"}");
		string ask = World.Sent("CG_LadderMatch_Ask");
		Assert.Contains("\"OptType\":1", ask);
		Assert.Contains("\"GuestSession\":\"s7\"", ask);
	}
}
