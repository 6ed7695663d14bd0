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
			World.Click("PuzzlePanel/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.PuzzlePanel) == null));
		}
	}
}
