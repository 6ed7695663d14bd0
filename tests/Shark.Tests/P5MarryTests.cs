using Xunit;

// Marry: the bottom-right menu's marry item opens the marriage window (519) on its info page (sub-panel 1): the role
// (unmarried) and the empty partner's seat, the marriage days and token level of the unmarried; the page asks for the
// partner's hair (CG_UpdatePartnerHairInfo_Ask). Its token tab (sub-panel 2): activating without the token shows its
// tip; with the token (a server's gift) it sends CG_ActiveMarryXinWu_Ask and the active token shows its level-up button.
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

			World.Find("MarryInfoUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			const string XinWu = "MarryInfoUILogic/MainPanel/MarryXinWuPanel/LevelUpPanel";
			Assert.True(World.RunUntil(() => World.Find(XinWu + "/UnLockBtn") != null, 5));
			Assert.Null(World.Find(XinWu + "/LevelUpBtn"));
			Assert.Equal("Lv.0", World.Label("MarryInfoUILogic/MainPanel/MarryXinWuPanel/Level"));
			World.Click(XinWu + "/UnLockBtn");
			Assert.True(World.TipShown(2030436));
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000091,\"ItemId\":103050004,\"ItemCount\":1}],\"IsNoTip\":true}");
			World.RunFrames(5);
			World.Click(XinWu + "/UnLockBtn");
			Assert.Equal("CG_ActiveMarryXinWu_Ask {\"Itemid\":103050004}", World.Sent("CG_ActiveMarryXinWu_Ask"));
			Assert.True(World.RunUntil(() => World.Find(XinWu + "/LevelUpBtn") != null, 5));
			Assert.Null(World.Find(XinWu + "/UnLockBtn"));
			Assert.Equal("Lv.1", World.Label("MarryInfoUILogic/MainPanel/MarryXinWuPanel/Level"));
		}
		finally
		{
			World.Click("MarryInfoUILogic/UICommonTitle/Close");
			World.RunFrames(2);
		}
	}

	// a married role (GC_MarrySuccess typed on the server): the info page names the partner and, its gift box (sent on
	// entering in GC_UserBaseData) not bought, shows the gift box hint
	[Fact]
	public void AMarriedRolesInfoPageShowsThePartnerAndTheGiftBoxHint()
	{
		World.Enter();
		World.Send("GC_MarrySuccess {\"PartnerName\":\"Qingyue\",\"PartnerGuid\":200001,\"lParam\":0}");
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Marry/Close/Open/Btn");
			World.WaitUI(UIInfo.MarryInfoUILogic);
			Assert.True(World.RunUntil(() => World.Find(Page + "/GiftBoxInfo") != null, 5));
			Assert.Equal("Qingyue", World.Label(Page + "/Name1"));
		}
		finally
		{
			World.Click("MarryInfoUILogic/UICommonTitle/Close");
			World.Send("GC_MarrySuccess {\"PartnerName\":\"\",\"PartnerGuid\":0,\"lParam\":0}");
			World.RunFrames(2);
		}
	}
}
