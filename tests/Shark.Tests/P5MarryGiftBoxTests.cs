using Xunit;

// The marriage window's gift-box tab (fourth, sub-panel 4): the unmarried role's gift box is not active and buying
// one for a partner shows tip 2030395; married (the server's GC_MarrySuccess), the buy asks first and sends
// CG_BuyOrSignMarryGift_Ask, and the server's answer shows the partner's box.
[Collection("network")]
public class P5MarryGiftBoxTests
{
	const string Box = "MarryInfoUILogic/MainPanel/MarryGiftBoxPanel/";

	static void Open()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Marry/Close/Open/Btn");
		World.WaitUI(UIInfo.MarryInfoUILogic);
		if (World.Find(Box + "BuyBtn") == null)
			World.Find("MarryInfoUILogic/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
		Assert.True(World.RunUntil(() => World.Find(Box + "BuyBtn") != null, 5));
	}

	[Fact]
	public void AGiftBoxIsBoughtForThePartner()
	{
		World.Enter();
		try
		{
			Open();
			Assert.Equal("礼盒未激活", World.Label(Box + "MyStatus"));
			Assert.Equal("虚位以待", World.Label(Box + "PartnerName"));
			World.Click(Box + "BuyBtn");
			Assert.True(World.TipShown(2030395));
			World.Click("MarryInfoUILogic/UICommonTitle/Close");
			World.Send("GC_MarrySuccess {\"PartnerName\":\"Qingyue\",\"PartnerGuid\":200001,\"PartnerMenPai\":10,\"lParam\":1}");
			World.Send("GC_Sync_Coin {\"m_YuanBao\":1000,\"m_IsNoTip\":true}");
			Open();
			Assert.Equal("Qingyue", World.Label(Box + "PartnerName"));
			World.Click(Box + "BuyBtn");
			World.Click("MessageBox/OKBtn");
			Assert.Equal("CG_BuyOrSignMarryGift_Ask {\"type\":1}", World.Sent("CG_BuyOrSignMarryGift_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Box + "PartnerTime").StartsWith("伴侣的礼盒剩余"), 5));
		}
		finally
		{
			if (World.Find("MessageBox") != null) World.Click("MessageBox/CancelBtn");
			if (World.Find("MarryInfoUILogic") != null) World.Click("MarryInfoUILogic/UICommonTitle/Close");
			World.Send("GC_MarrySuccess {\"PartnerName\":\"\",\"PartnerGuid\":0,\"lParam\":0}");
			World.RunFrames(2);
		}
	}
}
