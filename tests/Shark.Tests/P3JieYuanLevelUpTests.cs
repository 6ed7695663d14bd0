using Xunit;

// The JieYuan window's level-up button opens the level-up window (JieYuanLevelUpUI, 233): the worn ring of the base data
// on the left, its part's level (0 → 1), attribute and cost in JieYuan points (the base data's 50); the level-up sends
// CG_JieYuanLevelUp_Ask and the answer shows level 1; the window closes under its own id.
[Collection("network")]
public class P3JieYuanLevelUpTests
{
	[Fact]
	public void TheWornRingsPartLevelsUp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JieYuan/Close/Open/Btn");
		World.WaitUI(UIInfo.JieYuanMainUI);
		try
		{
			World.Click("JieYuanMainUI/LevelUpBtn");
			World.WaitUI(UIInfo.JieyuanLevelUI);
			const string Win = "JieyuanLevelUI";
			Assert.Contains("玄光环", World.Label(Win + "/Left/ScrollView/Grid/0/Name"));
			Assert.Equal("0", World.Label(Win + "/Right/Level/Before"));
			Assert.Equal("1", World.Label(Win + "/Right/Level/After"));
			Assert.Contains("50", World.Label(Win + "/Right/Cost"));

			World.Click(Win + "/Right/LevelUpBtn");
			Assert.Contains("\"Component\":1", World.Sent("CG_JieYuanLevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Win + "/Right/Level/Before") == "1"));

			World.Click(Win + "/CloseBtn");
			Assert.True(World.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.JieyuanLevelUI) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JieyuanLevelUI);
			UIManager.CloseUI(UIInfo.JieYuanMainUI);
		}
	}
}
