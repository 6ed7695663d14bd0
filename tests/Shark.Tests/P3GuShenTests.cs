using Xunit;

// The GuShen window (古神, GuShenUILogic 654, menu item "GuShen"), main-fight tab (GuShenMainPanel, sub-panel 4001): the
// gods of FB_OldGodUnitBase (the first unlocked by the base data's OldGodData, its horn worn); making it the main-fight
// god sends CG_SelectOldGod_Ask and the answer ticks it; the locked god's option shows its tip.
[Collection("network")]
public class P3GuShenTests
{
	[Fact]
	public void TheUnlockedGodBecomesMainFightAndTheLockedOneGivesTheTip()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GuShen/Close/Open/Btn");
		World.WaitUI(UIInfo.GuShenUI);
		try
		{
			const string Page = "GuShenUI/MainPanel/GuShenMainPanel";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Assert.Equal("赤龙", World.Label(Page + "/Left/ScrollView/Grid/1/Name"));
			Assert.Equal("玄武", World.Label(Page + "/Left/ScrollView/Grid/2/Name"));
			Assert.NotNull(World.Find(Page + "/Center/EquipIcons/Icon1/2010101"));

			World.Click(Page + "/Center/OptionBtn");
			Assert.Contains("\"GodId\":1", World.Sent("CG_SelectOldGod_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Page + "/Center/OptionBtn/Check") != null));

			World.Click(Page + "/Left/ScrollView/Grid/2");
			World.Click(Page + "/Center/OptionBtn");
			Assert.True(World.TipShown(26605));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuShenUI);
		}
	}
}
