using Xunit;

// The GuShen main-fight window (GuShenZhuZhanTip, 655; the GuShen main page's 主战 button): the gods of FB_OldGodUnitBase,
// the chosen god's attributes and passive skills; 设为主战 sends CG_SelectOldGod_Ask and the answer shows 26606; a locked
// god gives 26605.
[Collection("network")]
public class P3GuShenZhuZhanTests
{
	[Fact]
	public void TheMainFightWindowShowsTheGodAndSetsIt()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GuShen/Close/Open/Btn");
		World.WaitUI(UIInfo.GuShenUI);
		try
		{
			Assert.True(World.RunUntil(() => World.Find("GuShenUI/MainPanel/GuShenMainPanel") != null));
			World.Click("GuShenUI/MainPanel/GuShenMainPanel/Center/ZhuZhanBtn");
			World.WaitUI(UIInfo.GuShen_ZhuZhanUI);
			Assert.Equal("赤龙", World.Label("GuShenZhuZhanTip/Left/ScrollView/Grid/1/Name"));
			Assert.Equal("玄武", World.Label("GuShenZhuZhanTip/Left/ScrollView/Grid/2/Name"));
			Assert.Equal("古神主战", World.Label("GuShenZhuZhanTip/UICommonTitle/Title"));
			World.Click("GuShenZhuZhanTip/Left/ScrollView/Grid/1");
			Assert.True(World.TextShown("[53C7FF]800"));
			Assert.True(World.TextShown("攻击时有几率震慑目标"));

			World.Drain();
			World.Click("GuShenZhuZhanTip/Center/ZhuZhanBtn");
			Assert.True(World.TipShown(26606, "赤龙"));
			Assert.Contains("\"GodId\":1", World.Sent("CG_SelectOldGod_Ask"));

			World.Click("GuShenZhuZhanTip/Left/ScrollView/Grid/2");
			World.Click("GuShenZhuZhanTip/Center/ZhuZhanBtn");
			Assert.True(World.TipShown(26605));
			World.Click("GuShenZhuZhanTip/UICommonTitle/Close");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.GuShen_ZhuZhanUI) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuShen_ZhuZhanUI);
			UIManager.CloseUI(UIInfo.GuShenUI);
		}
	}
}
