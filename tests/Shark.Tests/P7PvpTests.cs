/*
 * These tests drive the game client through the shared World helper and follow one pattern. Each
 * test enters the world, then acts through UI object paths or injected server messages. It waits
 * on the client with WaitUI or RunUntil and checks labels or the messages the client sent. Each
 * finally block puts back what its test changed (mission data, the server clock, the scene, open
 * panels), so the next test in the "network" collection starts from an entered world; xUnit never
 * runs tests of one collection in parallel.
 */
using System;
using Shark;
using UnityEngine;
using Xunit;

// PvP (通山寺比武), as the player reaches it: standing by the contest's NPC (FB_ActivityBase 8), the top-right menu's
// TongShanSi item opens PvPContestPanel (135) with the activity's time, tries left, level and introduction; its match
// button sends CG_PvpMatch and the server's matching state turns the button to cancel. In the contest's time the
// activity hall's 通山寺比武 asks the server for the ranks (CG_GetPvpRankData), whose answer opens the panel with them.
// In the contest's scene (53) the server's result (GC_PvpBattleResult) opens the end window (179) on the PvP page, whose
// mask leaves (CG_OptOnCSEnd) and the server brings the role back.
[Collection("network")]
public class P7PvpTests
{
	/// <summary>
	/// The TongShanSi item's path under the top-right menu, used by the first two tests to open the
	/// contest panel.
	/// </summary>
	const string PvpItem = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/TongShanSi";

	[Fact]
	public void TheMenuOpensTheContestAndItsMatchButtonAsksTheServerForAMatch()
	{
		World.Enter();
		World.Click(PvpItem);
		Assert.NotNull(World.WaitUI(UIInfo.PvPContestPanel));
		Assert.Equal("每日20:00-20:30开放", World.Label("PvPContestPanel/Left/Time"));
		Assert.Equal("[FBFFFF]3/3[-]", World.Label("PvPContestPanel/Left/Count"));
		Assert.Equal("30", World.Label("PvPContestPanel/Left/Level"));
		Assert.Equal("匹配", World.Label("PvPContestPanel/Left/MatchBtn/Label"));
		// The matching begun here is ended in the finally even if an assertion fails, so the panel
		// is not left waiting on a match when it closes.
		try
		{
			World.Click("PvPContestPanel/Left/MatchBtn");
			Assert.Equal("CG_PvpMatch {}", World.Sent("CG_PvpMatch"));
			Assert.True(World.RunUntil(() => World.Label("PvPContestPanel/Left/MatchBtn/Label") == "取消匹配"));
			Assert.NotNull(World.Find("PvPContestPanel/Battle/Matching"));
		}
		finally
		{
			// the matching ends (not enough people), as the server would say
			World.Send("GC_Sync_PvpMatchState {\"Result\":" + (int)OperateResult.OPERATE_RESULT_NOT_ENOUGH_PEOPLE + "}");
			World.Click("PvPContestPanel/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.PvPContestPanel) == null));
		}
	}

	[Fact]
	public void WithTodaysTriesUsedTheMatchShowsItsTipAndAsksNothing()
	{
		World.Enter();
		// Mission data 202 holds the day and the tries used as day * 1000 + tries. For today's
		// value d from CheckRefreshTime, d * 1000 + 3 marks all three tries used today, which the
		// panel shows as 0/3.
		int today = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.ERefreshType_Day);
		World.Send("GC_Sync_MD {\"m_nIdx\":202,\"m_nData\":" + (today * 1000 + 3) + "}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(202) == today * 1000 + 3));
		try
		{
			World.Click(PvpItem);
			Assert.NotNull(World.WaitUI(UIInfo.PvPContestPanel));
			Assert.Equal("[FF5D6B]0[-][FBFFFF]/3[-]", World.Label("PvPContestPanel/Left/Count"));
			// World.Drain comes before the click whose sent messages are checked.
			World.Drain();
			World.Click("PvPContestPanel/Left/MatchBtn");
			Assert.True(World.TipShown(42004));
			// The match click must show tip 42004 and send no CG_PvpMatch within the 0.3 window
			// SentDuring watches.
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_PvpMatch"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.PvPContestPanel);
			// Resetting 202 to 0 gives later tests their tries back.
			World.Send("GC_Sync_MD {\"m_nIdx\":202,\"m_nData\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(202) == 0));
		}
	}

	[Fact]
	public void InTheContestsTimeTheHallAsksForTheRanksAndThePanelShowsThem()
	{
		World.Enter();
		// the server's clock at 20:10 (the contest runs 20:00-20:30): a pong answering a ping sent now
		long at = DateTime.Now.Date.AddHours(20).AddMinutes(10).Ticks / TimeSpan.TicksPerMillisecond;
		World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + at + "}");
		// A minute's slack (60000 ms) allows for the time the pong takes to be handled.
		Assert.True(World.RunUntil(() => Math.Abs(ServerTimeHelper.CurServerTime - at) < 60000));
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
			World.WaitUI(UIInfo.ActivityUI);
			// The second type tab is the one whose list holds 通山寺比武; SendMessage calls its OnClick
			// handler directly.
			World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			World.RunFrames(2);
			Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
			GameObject contest = null;
			for (int i = 0; i < items.childCount; i++)
			{
				if (World.Label(items.GetChild(i).gameObject, "Name") == "通山寺比武")
				{
					contest = items.GetChild(i).gameObject;
				}
			}
			World.Drain();
			World.Click(contest, "CanJoinBtn");
			Assert.Equal("CG_GetPvpRankData {}", World.Sent("CG_GetPvpRankData"));
			Assert.NotNull(World.WaitUI(UIInfo.PvPContestPanel));
			// The My section fills only when the rank answer arrives, so RunUntil waits on the
			// role's name before the other fields are read.
			Assert.True(World.RunUntil(() => World.Label("PvPContestPanel/My/Name") == "Lanxi"));
			Assert.Equal("5/8", World.Label("PvPContestPanel/My/SuccRate"));
			Assert.Equal("1260", World.Label("PvPContestPanel/My/Score"));
			Assert.Equal("未上榜", World.Label("PvPContestPanel/My/Order"));
			Assert.Equal("2", World.Label("PvPContestPanel/Battle/ComboSuccess"));
			string grid = "PvPContestPanel/Rank/ScrollView/Grid/";
			Assert.Equal(new[] { "Mobai", "Qingfeng" }, new[] { World.Label(grid + "Item0/RoleNameLabel"), World.Label(grid + "Item1/RoleNameLabel") });
			Assert.Equal("9/10", World.Label(grid + "Item0/SuccRateLabel"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.PvPContestPanel);
			// A pong carrying the real local time puts the server clock back beside the local one.
			World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond + "}");
			Assert.True(World.RunUntil(() => Math.Abs(ServerTimeHelper.CurServerTime - ServerTimeHelper.CurLocalTime) < 60000));
			World.Enter();
		}
	}

	[Fact]
	public void TheBattlesResultShowsTheEndAndItsMaskLeaves()
	{
		World.Enter();
		// Scene 53 is the contest's scene; its load must finish (no LoadingWindow) before the
		// result is sent.
		World.Send("GC_ENTER_SCENE {\"sceneclass\":53,\"sceneinst\":1,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 53 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Send("GC_PvpBattleResult {\"Win\":true,\"WinningStreak\":3,\"Exp\":5000,\"ExtraExp\":0,\"Score\":1280}");
			World.WaitUI(UIInfo.PveCopyEndUI);
			Assert.True(World.RunUntil(() => World.Find("PveCopyEndUI/MainPanel/PvPWin/Exit") != null));
			Assert.Null(World.Find("PveCopyEndUI/MainPanel/PvPLose"));
			// The exit label counts down from 10, read right after the PvP win page appears.
			Assert.Equal("返回(10)", World.Label("PveCopyEndUI/MainPanel/PvPWin/Exit"));
			World.Drain();
			World.Click("PveCopyEndUI/Mask");
			Assert.Contains("\"OptRequest\":1", World.Sent("CG_OptOnCSEnd"));
			// After the mask's request the role must land in scene 10 with the end window closed,
			// within the 30 passed to RunUntil.
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.PveCopyEndUI) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.PveCopyEndUI);
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	// The server's enrolment (GC_PvpEnroll_Ret, Result 0, the three-against-three contest) opens the contest panel (135).
	[Fact]
	public void TheServersEnrolmentOpensTheContest()
	{
		World.Enter();
		try
		{
			World.Send("GC_PvpEnroll_Ret {\"Result\":0,\"PvpType\":1}");
			Assert.NotNull(World.WaitUI(UIInfo.PvPContestPanel));
			Assert.Equal("每日20:00-20:30开放", World.Label("PvPContestPanel/Left/Time"));
		}
		finally
		{
			// The finally clears IsShowPvpEntryBtn before closing the panel, so later tests run
			// with the entry flag off.
			GameManager.gameManager.PlayerDataPool.PvPContestData.IsShowPvpEntryBtn = false;
			UIManager.CloseUI(UIInfo.PvPContestPanel);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.PvPContestPanel) == null));
		}
	}
}
