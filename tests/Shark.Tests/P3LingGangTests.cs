using UnityEngine;
using Xunit;

// The LingGang window (灵罡, LingGangMainUI 497, menu item "LingGang"), training tab (LingGangTrainPanel, sub-panel 1801):
// level 0 from GC_LingGangSystemOpen with its attributes (FB_LingGangBase) and the three materials (FB_ClientConfig
// 5700-5702) with their counts; training sends CG_LingGangLevelUp_Ask, the answer shows Lv.1; quick training with the
// missing material chosen, the tip.
[Collection("network")]
public class P3LingGangTests
{
	[Fact]
	public void TrainingRaisesTheLevelAndTheMissingMaterialGivesTheTip()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LingGang/Close/Open/Btn");
		World.WaitUI(UIInfo.LingGangMainPanel);
		try
		{
			const string Page = "LingGangMainPanel/MainPanel/LingGangTrainPanel/Right";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Assert.Equal("Lv.0", World.Label(Page + "/Level"));
			Assert.Equal("[ff5d6b]0", World.Label(Page + "/Items/Item0/SquareItemBig/Count"));
			Assert.Equal("[FBFFFF]20", World.Label(Page + "/Items/Item2/SquareItemBig/Count"));

			World.Click(Page + "/LevelUpBtn");
			Assert.Contains("\"Itemid\":101000001", World.Sent("CG_LingGangLevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Page + "/Level") == "Lv.1"));

			World.Click(Page + "/Items/Item0/SquareItemBig");
			World.Click(Page + "/QuickBtn");
			Assert.True(World.TipShown(2108));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LingGangMainPanel);
		}
	}
}
