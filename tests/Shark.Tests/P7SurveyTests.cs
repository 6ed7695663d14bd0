using Shark;
using Xunit;

// 有奖问卷 (the survey), as the player reaches it: the top-right menu's welfare hall (286), its survey tab (function 508)
// opens the survey page (sub-page 109): the start page, then the first question with its choices (FB_RewardSurvey);
// a choice and "next" send CG_RewardSurvey and the server's answer moves on to the second question; "next" with no
// choice shows tip 2040658.
[Collection("network")]
public class P7SurveyTests
{
	const string Page = "FuLiPanel/MainPanelInfo/SurveyPanel/";
	const string Grid = Page + "AnswerPanel/Question/ScrollView/SelectGrid";

	[Fact]
	public void TheWelfareHallsSurveyAsksAndMovesOn()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/FuLi");
		Assert.NotNull(World.WaitUI(UIInfo.FuLiPanel));
		try
		{
			World.Click("FuLiPanel/Scrollview/Grid/Survey/UnActive");
			Assert.True(World.RunUntil(() => World.Find(Page + "StartPanel/StartBtn") != null));
			World.Click(Page + "StartPanel/StartBtn");
			Assert.Equal("你最喜欢哪种玩法？", World.Label(Page + "AnswerPanel/Question/Title"));
			Assert.Equal(3, World.Find(Grid).transform.childCount);

			World.Drain();
			World.Click(Page + "AnswerPanel/Question/NextBtn");
			Assert.True(World.TipShown(2040658));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RewardSurvey"));

			World.Click(World.Find(Grid).transform.GetChild(1).gameObject, "Icon");
			World.RunFrames(1);
			World.Click(Page + "AnswerPanel/Question/NextBtn");
			Assert.Contains("2040712", World.Sent("CG_RewardSurvey"));
			Assert.True(World.RunUntil(() => World.Label(Page + "AnswerPanel/Question/Title") == "你每天在线多久？"));
		}
		finally
		{
			GameManager.gameManager.PlayerDataPool.SurveyCurId = 0;
			GameManager.gameManager.PlayerDataPool.SurveyAnswerNum = 0;
			World.Click("FuLiPanel/Panel/Close");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.FuLiPanel) == null));
		}
	}
}
