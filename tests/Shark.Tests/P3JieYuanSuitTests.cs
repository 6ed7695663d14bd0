using Xunit;

// The JieYuan window's 套装 button opens the suits (JieYuanSuitUI, 240): the suits of FB_JieYuanSuitInfo with the worn
// pieces counted, the chosen suit's steps (FB_JieYuanSuit) and its parts; the worn 玄光环 lights its part. Its 属性 button
// opens the attribute totals; its 共振 button the resonance info, whose close button closes it.
[Collection("network")]
public class P3JieYuanSuitTests
{
	[Fact]
	public void TheSuitsShowTheirStepsAndParts()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JieYuan/Close/Open/Btn");
		World.WaitUI(UIInfo.JieYuanMainUI);
		try
		{
			World.Click("JieYuanMainUI/SuitBtn");
			World.WaitUI(UIInfo.JieyuanSetUI);
			const string Win = "JieYuanSuitUI";
			Assert.Equal("赤霞套装", World.Label(Win + "/Left/ScrollView/Grid/2/Name"));
			Assert.Equal("1/4", World.Label(Win + "/Left/ScrollView/Grid/1/Count"));
			World.Click(Win + "/Left/ScrollView/Grid/1");
			Assert.Contains("4件套效果", World.Label(Win + "/Right/ScrollView/SuitAttr/EffectRoot/1/Title"));
			Assert.Contains("防御", World.Label(Win + "/Right/ScrollView/SuitAttr/EffectRoot/1/AttrList/A0/AttrValue"));
			Assert.True(World.Find(Win + "/Slots/Slot0/Highlight") != null);
			World.Click(Win + "/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.JieyuanSetUI) == null));

			// the attribute totals (JieYuanAttrSource, 3078): the worn rings', suits' and soul stones' attributes summed
			World.Click("JieYuanMainUI/AttrInfoBtn");
			World.WaitUI(UIInfo.JieyuanAttrInfoUI);
			Assert.StartsWith("防御 ", World.Label("JieyuanAttrInfoUI/ScrollView/Grid/Attr"));
			World.Click("JieyuanAttrInfoUI/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.JieyuanAttrInfoUI) == null));

			// the resonance info (JieYuanLevelUpSource, 3083) closes under the id it was opened by
			World.Click("JieYuanMainUI/LevelUpInfoBtn");
			World.WaitUI(UIInfo.JieyuanLevelUpInfoUI);
			World.Click("JieyuanLevelUpInfoUI/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.JieyuanLevelUpInfoUI) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JieyuanSetUI);
			UIManager.CloseUI(UIInfo.JieyuanAttrInfoUI);
			UIManager.CloseUI(UIInfo.JieyuanLevelUpInfoUI);
			UIManager.CloseUI(UIInfo.JieYuanMainUI);
		}
	}
}
