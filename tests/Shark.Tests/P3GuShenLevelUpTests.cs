using Xunit;

// The GuShen main-fight page's level-up button opens the level-up window (GuShenLevelUpTip, 661): the first god's worn
// horn on the left, its level 0 → 1, attribute and cost (FB_OldGodItemLevelUp: ten of the role's 1000 YuanBao); the
// level-up sends CG_OldGodItemLevelUp_Ask and the answer shows level 1.
[Collection("network")]
public class P3GuShenLevelUpTests
{
	[Fact]
	public void TheWornHornLevelsUp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GuShen/Close/Open/Btn");
		World.WaitUI(UIInfo.GuShenUI);
		try
		{
			const string Page = "GuShenUI/MainPanel/GuShenMainPanel";
			Assert.True(World.RunUntil(() => World.Find(Page + "/Right/UnLock/LevelUpBtn") != null));
			World.Click(Page + "/Right/UnLock/LevelUpBtn");
			World.WaitUI(UIInfo.GuShenLevelUpUI);
			const string Win = "GuShenLevelUpTip";
			Assert.Equal("赤龙之角", World.Label(Win + "/Left/ScrollView/Grid/0/Name"));
			Assert.Equal("0", World.Label(Win + "/Right/AttrPanel/Level/CurrentValue"));
			Assert.Equal("1", World.Label(Win + "/Right/AttrPanel/Level/NextValue"));
			Assert.Contains("/10", World.Label(Win + "/Right/Cost"));

			World.Click(Win + "/Right/LevelUpBtn");
			Assert.Contains("\"Component\":1", World.Sent("CG_OldGodItemLevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Win + "/Right/AttrPanel/Level/CurrentValue") == "1"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuShenLevelUpUI);
			UIManager.CloseUI(UIInfo.GuShenUI);
		}
	}
}
