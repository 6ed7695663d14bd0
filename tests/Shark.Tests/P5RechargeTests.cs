using Xunit;

// Recharge: the top-right menu's first-charge item (ShouChong), once the role has made its first recharge, opens the
// VIP window (309) on its recharge page (sub-panel 200 + 1): the diamonds the role holds and the recharge goods of
// FB_RMB its level may see; a good clicked goes to the channel's payment stand-in, which makes no payment: the
// purchase stays unpaid and the role's diamonds stay.
[Collection("network")]
public class P5RechargeTests
{
	const string ShouChongItem = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/ShouChong";
	const string Goods = "VIPMainPanel/PanelContainer/RechargePanel/ScrollView/Grid/";

	[Fact]
	public void TheFirstChargeItemOpensTheRechargePageAndAPurchaseStaysUnpaid()
	{
		World.Enter();
		World.Click(ShouChongItem);
		try
		{
			Assert.NotNull(World.WaitUI(UIInfo.VIPMainPanel));
			Assert.True(World.RunUntil(() => World.Find(Goods + "1") != null, 5));
			Assert.Equal("1000", World.Label("VIPMainPanel/PanelContainer/RechargePanel/Top/YuanBao"));
			Assert.Equal("6", World.Label(Goods + "1/RMBNumLabel"));
			Assert.Equal("60", World.Label(Goods + "1/MoneyContainer/YuanBaoNumLabel"));
			Assert.Equal("60", World.Label(Goods + "1/MoneyContainer/FirstPresent/NumLabel"));
			Assert.Equal("30", World.Label(Goods + "2/RMBNumLabel"));
			Assert.Equal("648", World.Label(Goods + "3/RMBNumLabel"));
			Assert.Equal("6,480", World.Label(Goods + "3/MoneyContainer/YuanBaoNumLabel"));
			// the 32800 good shows from level 60; the role is 35
			Assert.Null(World.Find(Goods + "4"));

			World.Click(Goods + "2");
			Assert.Contains("|2|shark.yuanbao.300|0|1|3000|", Utils.LastPayOrder);
			Assert.False(Utils.LastPayPaid);
			World.RunFrames(5);
			Assert.Equal("1000", World.Label("VIPMainPanel/PanelContainer/RechargePanel/Top/YuanBao"));

			World.Click("VIPMainPanel/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.VIPMainPanel) == null, 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.VIPMainPanel);
		}
	}
}
