using Shark;
using Xunit;

// The main HUD's answers to the server: a confirm box and its confirm (GC_ShowConfirmUI -> CG_ComfirmOperation ->
// GC_OperateResult's tip), the banner of GC_ShowAlertTip (BossShutUILogic, 175) and GC_Tips' floating tip.
[Collection("network")]
public class P1HudTests
{
	[Fact]
	public void TheServersConfirmBoxSendsTheConfirmAndTheResultShowsItsTip()
	{
		World.Enter();
		World.Send("GC_ShowConfirmUI {\"ConfirmType\":1,\"Param1\":50}");
		World.WaitUI(UIInfo.MessageBox);
		Assert.Equal(StrDictionary.GetClientDictionaryString(2003013), World.Label("MessageBox/Content"));
		World.Click("MessageBox/OKBtn");
		Assert.Equal("CG_ComfirmOperation {\"ConfirmType\":1,\"Param1\":50}", World.Sent("CG_ComfirmOperation"));
		Assert.True(World.TextShown(FB_OperateResultTipsProvider.Instance.GetDataById(1).Tips));
	}

	[Fact]
	public void AnAlertTipShowsTheBannerAndATipShowsFloating()
	{
		World.Enter();
		World.Send("GC_ShowAlertTip {\"content\":\"世界首领即将出现\"}");
		World.WaitUI(EUIPanel.U_BossShut);
		Assert.Equal("世界首领即将出现", World.Label("BossShutUILogic/System/Message"));

		World.Send("GC_Tips {\"StrContent\":\"#{60008}\"}");
		Assert.True(World.TipShown(60008));
	}

	// The event window of the HUD's event queue: medicine running low (1662238); its buy button sends
	// CG_GuaJiOperation_Ask (no GC reply in the tree) and the event is done.
	[Fact]
	public void TheMedicineEventsButtonAsksTheServerForMedicine()
	{
		World.Enter();
		const string Panel = "UI_MainUI/Center/EventQueueUI/EventPanel/Anchor/BackGround";
		Assert.Equal(StrDictionary.GetClientDictionaryString(1662238), World.Label(Panel + "/Title"));
		World.Click(Panel + "/Btn");
		Assert.Equal("CG_GuaJiOperation_Ask {\"Type\":0}", World.Sent("CG_GuaJiOperation_Ask"));
	}
}
