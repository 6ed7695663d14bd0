using Shark;
using Xunit;

// 答题 (the puzzle), as the server drives it: GC_ShowPuzzleNext opens the puzzle window (PuzzlePanel), GC_ShowPuzzleEnd
// shows the result (right answers of FB_MissionRoundConfig 21's rounds, from mission data 105) and its close button
// closes it (PuzzleLogic closes it as PuzzleUI, the same window).
[Collection("network")]
public class P7QuizTests
{
	[Fact]
	public void TheServerOpensThePuzzleAndItsEndShowsTheResult()
	{
		World.Enter();
		World.Send("GC_Sync_MD {\"m_nIdx\":105,\"m_nData\":4}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(105) == 4));
		World.Send("GC_ShowPuzzleNext {\"MissionRoundConfigId\":21}");
		Assert.NotNull(World.WaitUI(UIInfo.PuzzlePanel));
		try
		{
			World.Send("GC_ShowPuzzleEnd {\"MissionRoundConfigId\":21}");
			Assert.True(World.RunUntil(() => World.Label("PuzzlePanel/CorrectRate") == "4/5"));
			Assert.Equal("答题结束", World.Label("PuzzlePanel/Title"));
			Assert.Equal("本次答题正确率80%", World.Label("PuzzlePanel/Question"));
			Assert.Null(World.Find("PuzzlePanel/Answers"));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":105,\"m_nData\":0}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(105) == 0));
			World.Click("PuzzlePanel/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.PuzzlePanel) == null));
		}
	}
	// 智力比拼 (the wit contest, 490): the activity hall's time-limited 智力比拼 (FB_ActivityBase 2005, UIID 490) opens it;
	// it asks CG_WitCompete type 1 and the server's questions (FB_WitCompete; the first answered) show the second; the
	// right answer's click sends CG_WitCompete type 0 and marks it right, the server's answer adds the silver. Leaving
	// before the end asks first (91006). The rank (CG_ActWitRank) lists the server's players.
	[Fact]
	public void TheHallsWitContestShowsItsQuestionAndSendsTheAnswer()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
		World.RunFrames(2);
		UnityEngine.Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
		for (int i = 0; i < items.childCount; i++)
		{
			if (items.GetChild(i).gameObject.activeSelf && World.Label(items.GetChild(i).gameObject, "Name") == "智力比拼")
			{
				World.Click(items.GetChild(i).gameObject, "CanJoinBtn");
			}
		}
		Assert.NotNull(World.WaitUI(UIInfo.ZhiLiBiPinUILogic));
		try
		{
			Assert.Contains("\"type\":1", World.Sent("CG_WitCompete"));
			Assert.True(World.RunUntil(() => World.Find("ZhiLiBiPinUILogic/AnswerPanel/Num") != null));
			Assert.Equal("第2/10题", World.Label("ZhiLiBiPinUILogic/AnswerPanel/Num"));
			Assert.Equal("强化装备要用哪种材料？", World.Label("ZhiLiBiPinUILogic/AnswerPanel/Title"));
			Assert.Equal("1000", World.Label("ZhiLiBiPinUILogic/QuestionPanel/Money"));
			string right = "1";
			for (int n = 1; n <= 4; n++)
			{
				if (World.Label("ZhiLiBiPinUILogic/AnswerPanel/" + n + "/Normal/Answer") == "强化石")
				{
					right = n.ToString();
				}
			}
			World.Click("ZhiLiBiPinUILogic/AnswerPanel/" + right);
			Assert.Contains("\"sel\":91123", World.Sent("CG_WitCompete"));
			Assert.NotNull(World.Find("ZhiLiBiPinUILogic/AnswerPanel/" + right + "/Right"));
			Assert.True(World.RunUntil(() => World.Label("ZhiLiBiPinUILogic/QuestionPanel/Money") == "2000"));

			// the rank: CG_ActWitRank's answer (GC_ActWitRank) lists the players and the role's own place
			World.Click("ZhiLiBiPinUILogic/RankBtn");
			World.Sent("CG_ActWitRank");
			Assert.True(World.RunUntil(() => World.Find("ZhiLiBiPinUILogic/RankInfo/ScrollView/Grid/RankTag[3]") != null));
			Assert.Equal("Qingfeng", World.Label("ZhiLiBiPinUILogic/RankInfo/ScrollView/Grid/RankTag[1]/Name"));
			Assert.Equal("Lanxi", World.Label("ZhiLiBiPinUILogic/RankInfo/ScrollView/Grid/RankTag[3]/Name"));
			Assert.Equal("3", World.Label("ZhiLiBiPinUILogic/RankInfo/MyRank/1/Rank"));
			World.Click("ZhiLiBiPinUILogic/RankInfo/CloseBtn");

			World.Click("ZhiLiBiPinUILogic/CloseBtn");
			Assert.True(World.TextShown(StrDictionary.GetClientDictionaryString(91006)));
		}
		finally
		{
			MessageBoxLogic.CloseBox();
			UIManager.CloseUI(UIInfo.ZhiLiBiPinUILogic);
			UIManager.CloseUI(UIInfo.ActivityUI);
		}
	}

	static string OpenWitContest()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Activity");
		World.WaitUI(UIInfo.ActivityUI);
		World.Find("ActivityUI/ActivityUILogic/TypeScrollView/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
		World.RunFrames(2);
		UnityEngine.Transform items = World.Find("ActivityUI/ActivityUILogic/ItemScrollView/Grid").transform;
		for (int i = 0; i < items.childCount; i++)
		{
			if (items.GetChild(i).gameObject.activeSelf && World.Label(items.GetChild(i).gameObject, "Name") == "智力比拼")
			{
				World.Click(items.GetChild(i).gameObject, "CanJoinBtn");
			}
		}
		Assert.NotNull(World.WaitUI(UIInfo.ZhiLiBiPinUILogic));
		Assert.True(World.RunUntil(() => World.Find("ZhiLiBiPinUILogic/AnswerPanel/Num") != null));
		Assert.Equal("第2/10题", World.Label("ZhiLiBiPinUILogic/AnswerPanel/Num"));
		for (int n = 1; n <= 4; n++)
		{
			if (World.Label("ZhiLiBiPinUILogic/AnswerPanel/" + n + "/Normal/Answer") == "强化石")
			{
				return n.ToString();
			}
		}
		return "1";
	}

	// the answered question's wait (three seconds on the server's clock) brings the next question
	[Fact]
	public void TheWitContestsNextQuestionFollowsTheAnswer()
	{
		try
		{
			World.Click("ZhiLiBiPinUILogic/AnswerPanel/" + OpenWitContest());
			Assert.True(World.RunUntil(() => World.Label("ZhiLiBiPinUILogic/AnswerPanel/Num") == "第3/10题", 6));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ZhiLiBiPinUILogic);
			UIManager.CloseUI(UIInfo.ActivityUI);
		}
	}

	// a question answered ten seconds in (of its twelve) is answered once: a second click sends nothing, and its
	// countdown ending during the wait for the next sends no timed-out answer (type 2)
	[Fact]
	public void AnAnsweredWitQuestionIsSentOnce()
	{
		try
		{
			string right = OpenWitContest();
			long now = ServerTimeHelper.CurLocalTime;
			World.Send("Msg_Pong {\"send_ping_time\":" + now + ",\"send_pong_time\":" + (now + 10000) + "}");
			World.Drain();
			World.Click("ZhiLiBiPinUILogic/AnswerPanel/" + right);
			World.Click("ZhiLiBiPinUILogic/AnswerPanel/" + (right == "1" ? "2" : "1"));
			System.Collections.Generic.List<string> sent = World.SentDuring(3.5);
			Assert.Single(sent, l => l.StartsWith("CG_WitCompete") && l.Contains("\"type\":0"));
			Assert.DoesNotContain(sent, l => l.StartsWith("CG_WitCompete") && l.Contains("\"type\":2"));
		}
		finally
		{
			long now = ServerTimeHelper.CurLocalTime;
			World.Send("Msg_Pong {\"send_ping_time\":" + now + ",\"send_pong_time\":" + now + "}");
			UIManager.CloseUI(UIInfo.ZhiLiBiPinUILogic);
			UIManager.CloseUI(UIInfo.ActivityUI);
		}
	}
}
