using Xunit;

// The VIP window's privileges tab (VipTag, sub-panel 207, VipUILogic), opened by the HUD's VIP button: for a role below VIP 1 (VIP 0 typed on the server) the three VIP cards with
// their prices (FB_ShopItem) and the picked card's privileges (FB_VIPPower, FB_StrDictionary); the BaiJin card's
// activate button sends CG_BuyVipCard (the ZhiZhun card, dearer than the role's diamonds, opens the cash tip 3017) and the server's new VIP level shows the VIP levels' page (VIP 2's privileges).
[Collection("network")]
public class P5VipTests
{
	const string Page = "VIPMainPanel/PanelContainer/VipUILogic/";

	[Fact]
	public void TheVipCardsShowTheirPrivilegesAndACardIsBought()
	{
		World.Enter();
		// a role below VIP 1 (typed on the server; the role enters as VIP 2)
		World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":0,\"VIPExp\":0,\"VIPTime\":0}}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.VipLvl == 0, 5));
		// the HUD's VIP button opens the window on its VIP tab (EVIPPanelTag.VipPrivilege)
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Vip");
		try
		{
			World.WaitUI(UIInfo.VIPMainPanel);
			Assert.True(World.RunUntil(() => World.Find(Page + "VipPanel1/Title") != null, 5));
			Assert.Equal("1280", World.Label(Page + "VipPanel1/Left/UIGrid/ZhiZhunVip/Cost"));
			Assert.Equal("680", World.Label(Page + "VipPanel1/Left/UIGrid/BaiJinVip/Cost"));
			Assert.Equal("至尊VIP特权", World.Label(Page + "VipPanel1/Title"));
			Assert.Equal(3, World.Find(Page + "VipPanel1/ScrollView/Table").transform.childCount);
			// the ZhiZhun card dearer than the role's diamonds: the cash tip
			World.Click(Page + "VipPanel1/ActiveBtn");
			World.WaitUI(UIInfo.CashTip);
			UIManager.CloseUI(UIInfo.CashTip);

			World.Click(Page + "VipPanel1/Left/UIGrid/BaiJinVip");
			Assert.Equal("白金VIP特权", World.Label(Page + "VipPanel1/Title"));
			World.Click(Page + "VipPanel1/ActiveBtn");
			Assert.Equal("CG_BuyVipCard {\"VipCardLvl\":2}", World.Sent("CG_BuyVipCard"));
			Assert.True(World.RunUntil(() => World.Find(Page + "VipPanel2/Title") != null));
			Assert.Equal("白金VIP特权", World.Label(Page + "VipPanel2/Title"));
			Assert.Equal("0/300", World.Label(Page + "Top2/ExpLabel"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CashTip);
			UIManager.CloseUI(UIInfo.VIPMainPanel);
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":2,\"VIPExp\":0,\"VIPTime\":0}}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.VipLvl == 2, 5);
		}
	}
}
