using Xunit;

// ShenShi (YuanShen tab 11003): the YuanShen window's fourth tab shows the attack ShenShi of FB_ShenShiBase, the first
// chosen; its learn button sends CG_ShenShiLevelUp_Ask and the answer shows level 1. (The page checks no mistake on it.)
[Collection("network")]
public class P2ShenShiTests
{
	const string P = "YuanShenMainUI/MainPanel/ShenShiPanel/";

	[Fact]
	public void TheLearnButtonLevelsTheShenShi()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HuaShen/Close/Open/Btn");
		World.WaitUI(UIInfo.YuanShenMainUI);
		try
		{
			World.Find("YuanShenMainUI/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(P + "Center/Attack/SkillItemRoot1/102") != null));
			Assert.Equal("0/5", World.Label(P + "Center/Attack/SkillItemRoot1/101/SkillLevel"));
			Assert.Equal("破甲", World.Label(P + "Right/Name"));
			World.Click(P + "Right/LevelUpBtn");
			Assert.Contains("\"Id\":101", World.Sent("CG_ShenShiLevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(P + "Center/Attack/SkillItemRoot1/101/SkillLevel") == "1/5"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.YuanShenMainUI);
			World.Send("GC_ResetShenShi_Ret {\"UsedPoint\":0}"); // nothing learnt again, as on entering
		}
	}

	// With nothing learnt the reset button shows tip 195510 (its item, SpecialItemId.Normal_ShenShiResetItem, is FB_CommonItem 2).
	[Fact]
	public void ResetWithNothingLearntShowsTip()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HuaShen/Close/Open/Btn");
		World.WaitUI(UIInfo.YuanShenMainUI);
		try
		{
			World.Find("YuanShenMainUI/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(P + "Right/ResetBtn") != null));
			World.Click(P + "Right/ResetBtn");
			Assert.True(World.TipShown(195510));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.YuanShenMainUI);
		}
	}
}
