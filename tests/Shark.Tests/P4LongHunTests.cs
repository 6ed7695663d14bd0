using Xunit;

// LongHun: the HUD menu's LongHun item opens the LongHun window (844) with the server's suit (GC_MaiDianSuit_Ret on entering)
// and its places (FB_MaiDianSuit/Part); levelling the chosen place asks the server (CG_MaiDianSuit_Ask, MaiDian 605), whose
// answer raises the place's attributes. The window has no tip of its own (at the top level the button is hidden).
[Collection("network")]
public class P4LongHunTests
{
	const string W = "LongHunUILogic/";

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
}
