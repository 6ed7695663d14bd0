using Xunit;

// The rune window's set page (RuneSetUILogic): the worn 烈焰神纹 (hole 0, Lv.3) chosen shows its level-up (the base
// data's 150 rune exp of the 100 it needs, FB_RuneLevelExp) and step-up (a bag 烈焰神纹 of the one it needs,
// FB_RuneJieExp); each button sends its request and the answer shows the new level and step.
[Collection("network")]
public class P3RuneLevelUpTests
{
	[Fact]
	public void TheWornRuneLevelsAndStepsUp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenWen/Close/Open/Btn");
		World.WaitUI(UIInfo.RuneControlUILogic);
		try
		{
			const string Page = "RuneControlUILogic/RuneSetAndDecomposePanel/RuneSet";
			Assert.True(World.RunUntil(() => World.Find(Page + "/Slots/0") != null));
			World.Click(Page + "/Slots/0");
			Assert.True(World.RunUntil(() => World.Find(Page + "/Right/LevelUp/Name") != null));
			Assert.Equal("烈焰神纹 LV.3", World.Label(Page + "/Right/LevelUp/Name"));
			Assert.Contains("150/100", World.Label(Page + "/Right/LevelUp/NeedExp"));
			Assert.Equal("烈焰神纹0阶", World.Label(Page + "/JieUpPanel/Name"));

			World.Click(Page + "/Right/LevelUp/LevelUpBtn");
			Assert.Contains("\"Index\":0", World.Sent("CG_LevelUpRune_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Page + "/Right/LevelUp/Name") == "烈焰神纹 LV.4"));

			World.Click(Page + "/JieUpPanel/JieUpBtn");
			Assert.Contains("\"Index\":0", World.Sent("CG_JieUpRune_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Page + "/JieUpPanel/Name") == "烈焰神纹1阶"));
		}
		finally
		{
			UIManager.CloseAllTipUI();
			UIManager.CloseUI(UIInfo.RuneControlUILogic);
		}
	}
}
