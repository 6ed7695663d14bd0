using Xunit;

// Marry: the bottom-right menu's marry item opens the marriage window (519) on its info page (sub-panel 1): the role
// (unmarried) and the empty partner's seat, the marriage days and token level of the unmarried; the page asks for the
// partner's hair (CG_UpdatePartnerHairInfo_Ask).
[Collection("network")]
public class P5MarryTests
{
	const string Page = "MarryInfoUILogic/MainPanel/MarryInfoPanel";

	[Fact]
	public void TheMenusMarryItemShowsTheInfoPage()
	{
		World.Enter();
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Marry/Close/Open/Btn");
			World.WaitUI(UIInfo.MarryInfoUILogic);
			Assert.True(World.RunUntil(() => World.Find(Page + "/Name2") != null, 5));
			Assert.Equal("CG_UpdatePartnerHairInfo_Ask {}", World.Sent("CG_UpdatePartnerHairInfo_Ask"));
			Assert.Equal("Lanxi", World.Label(Page + "/Name2"));
			Assert.Equal("虚位以待", World.Label(Page + "/Name1"));
			Assert.Equal("尚未成婚", World.Label(Page + "/Days"));
			Assert.Equal("信物未激活", World.Label(Page + "/XinWuLevel"));
			Assert.Equal("寻找红娘", World.Label(Page + "/Btn/Label"));
		}
		finally
		{
			World.Click("MarryInfoUILogic/UICommonTitle/Close");
			World.RunFrames(2);
		}
	}
}
