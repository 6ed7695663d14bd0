using Xunit;

// LongHun: the HUD menu's LongHun item opens the LongHun window (844) with the server's suit (GC_MaiDianSuit_Ret on entering)
// and its places (FB_MaiDianSuit/Part); levelling the chosen place asks the server (CG_MaiDianSuit_Ask, MaiDian 605), whose
// answer raises the place's attributes. The GuiZeLingYu window (812, MaiDian 601, suits of System 601) works the same way.
// Neither window has a tip of its own (at the top level the level-up button is hidden).
[Collection("network")]
public class P4LongHunTests
{
	const string W = "LongHunUILogic/", G = "GuiZeLingYuUI/";

	[Fact]
	public void TheWindowShowsTheSuitAndLevellingAPlaceRaisesItsAttributes()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LongHun/Close/Open/Btn");
		World.WaitUI(UIInfo.LongHunUILogic);
		try
		{
			Assert.Equal("日月龙魂", World.Label(W + "Left/ScrollView/Grid/1/Name"));
			Assert.Equal("龙魂石", World.Label(W + "Parts/Grid/1001001/Name"));
			Assert.Equal("100", World.Label(W + "Right/Attr/ScrollView/Grid/222/CurValue"));
			Assert.Equal("+100", World.Label(W + "Right/Attr/ScrollView/Grid/222/NextValue"));

			World.Click(W + "Right/Bottom/LevelUpBtn");
			Assert.Equal("CG_MaiDianSuit_Ask {\"MaiDian\":605,\"Action\":2,\"SuitId\":1,\"Param\":1001001}", World.Sent("CG_MaiDianSuit_Ask"));
			Assert.True(World.RunUntil(() => World.Label(W + "Right/Attr/ScrollView/Grid/222/CurValue") == "200"));
			Assert.True(World.Find(W + "Right/Bottom/Max").activeSelf);
		}
		finally
		{
			World.Click(W + "UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.LongHunUILogic));
	}

	[Fact]
	public void TheGuiZeLingYuWindowShowsItsSuitAndLevellingAPlaceRaisesItsAttributes()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/MaiDianGZLY/Close/Open/Btn");
		World.WaitUI(UIInfo.GuiZeLingYuUI);
		try
		{
			Assert.Equal("雷霆领域", World.Label(G + "Left/ScrollView/Grid/2/Name"));
			Assert.Equal("领域石", World.Label(G + "Parts/Grid/2001001/Name"));
			Assert.Equal("80", World.Label(G + "Right/Attr/ScrollView/Grid/222/CurValue"));
			Assert.Equal("+80", World.Label(G + "Right/Attr/ScrollView/Grid/222/NextValue"));

			World.Click(G + "Right/Bottom/LevelUpBtn");
			Assert.Equal("CG_MaiDianSuit_Ask {\"MaiDian\":601,\"Action\":1,\"SuitId\":2,\"Param\":2001001}", World.Sent("CG_MaiDianSuit_Ask"));
			Assert.True(World.RunUntil(() => World.Label(G + "Right/Attr/ScrollView/Grid/222/CurValue") == "160"));
			Assert.True(World.Find(G + "Right/Bottom/Max").activeSelf);
		}
		finally
		{
			World.Click(G + "UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.GuiZeLingYuUI));
	}
}
