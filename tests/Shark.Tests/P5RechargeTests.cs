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

	// the gift-pack page (sub-panel 200 + 2, RMBGiftPanel): FB_RMB's packs (ShopId 2) with their prices; a pack clicked
	// shows its items, its buy button goes to the payment stand-in (unpaid); a pack for VIP 5 (the role is VIP 2): its tip
	[Fact]
	public void TheGiftPackPageListsThePacksAndABuyStaysUnpaid()
	{
		const string G = "VIPMainPanel/PanelContainer/RMBGiftPanel/";
		World.Enter();
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Vip");
		try
		{
			World.WaitUI(UIInfo.VIPMainPanel);
			World.Click("VIPMainPanel/Right/TabBtns/RightTabBtns/RMBGift/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(G + "ScrollView/Grid/302") != null, 5));
			Assert.Equal("成长礼包", World.Label(G + "ScrollView/Grid/301/BaseInfo/Name"));
			Assert.Equal("6", World.Label(G + "ScrollView/Grid/301/PriceInfo/Price/NowLabel"));
			Assert.Equal("68", World.Label(G + "ScrollView/Grid/302/PriceInfo/Price/NowLabel"));

			World.Click(G + "ScrollView/Grid/301");
			Assert.Equal(2, World.Find(G + "SmallPanel/ItemList/Scrollview/Grid").transform.childCount);
			World.Click(G + "SmallPanel/BuyBtn");
			Assert.Contains("|301|shark.gift.chengzhang|2|1|600|", Utils.LastPayOrder);
			Assert.False(Utils.LastPayPaid);

			World.Click(G + "ScrollView/Grid/302");
			World.Click(G + "SmallPanel/BuyBtn");
			Assert.True(World.TipShown(64007, 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.VIPMainPanel);
		}
	}

	// the privilege card page (sub-panel 200 + 10, GiftPrivilegePanel; its tab shows with function bit 0): FB_IapGift2
	// Type 12's three gifts (FB_IapGiftReward2 text and items, FB_RMB price); a gift's buy and the buy-all button go to the
	// payment stand-in (unpaid)
	[Fact]
	public void ThePrivilegeCardPageShowsItsGiftsAndABuyStaysUnpaid()
	{
		const string G = "VIPMainPanel/PanelContainer/GiftPrivilegePanel/";
		World.Enter();
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Vip");
		try
		{
			World.WaitUI(UIInfo.VIPMainPanel);
			World.Click("VIPMainPanel/Right/TabBtns/RightTabBtns/GiftPrivilegeTag/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(G + "Gift3") != null, 5));
			Assert.Equal("强化石10个，特权期间强化成功率提升", World.Label(G + "Gift1/Desc"));
			Assert.Equal("30元", World.Label(G + "Gift2/Price"));
			Assert.NotNull(World.Find(G + "Gift3/ScrollView/Grid/Item0/Item"));
			World.Click(G + "Gift2/BuyBtn");
			Assert.Contains("|312|shark.gift.tequan2|0|1|3000|", Utils.LastPayOrder);
			Assert.False(Utils.LastPayPaid);
			World.Click(G + "BuyAllBtn");
			Assert.Contains("|314|shark.gift.tequan4|", Utils.LastPayOrder);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.VIPMainPanel);
		}
	}

	// the top-right menu's first-recharge item (FB_TopRightMenu 38, GameMenuItem's 319 branch) opens the first-recharge
	// window (319) on its first day: the day's rewards (FB_OperationActivityGift 600) and powers; the second day's
	// button shows that day's; the window's button, the role having no recharge (mission data 57), opens the VIP
	// window's recharge page
	[Fact]
	public void TheFirstRechargeWindowShowsItsDaysAndGoesToTheRechargePage()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/FirstRecharge");
		try
		{
			World.WaitUI(UIInfo.FirstRechargePanel);
			Assert.True(World.RunUntil(() => World.Find("FirstRechargePanel/Items/Grid/1") != null, 5));
			Assert.Equal("8000", World.Label("FirstRechargePanel/Combat1/Combat/Value"));
			Assert.Equal("20", World.Label("FirstRechargePanel/Items/Grid/1/ItemCountTxt/label"));
			Assert.NotNull(World.Find("FirstRechargePanel/Days/1/SelectLabel"));
			World.Click("FirstRechargePanel/Days/2");
			Assert.Equal("30", World.Label("FirstRechargePanel/Items/Grid/1/ItemCountTxt/label"));
			World.Click("FirstRechargePanel/Panel/Btn_2/Bg");
			World.WaitUI(UIInfo.VIPMainPanel);
			Assert.True(World.RunUntil(() => World.Find("VIPMainPanel/PanelContainer/RechargePanel/Top/YuanBao") != null, 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.VIPMainPanel);
			UIManager.CloseUI(UIInfo.FirstRechargePanel);
		}
	}

	// the top-right menu's SVIP pack (FB_TopRightMenu 56, shown while FB_RMB 42003 is not bought) opens the SVIP pack
	// (Shark.EUIID.UI_SpVIP): its items and price; the buy goes to the payment stand-in, unpaid, and closes it
	[Fact]
	public void TheSvipPackShowsItsItemsAndABuyStaysUnpaid()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/SpVIP");
		try
		{
			World.WaitUI(Shark.EUIID.UI_SpVIP);
			Assert.Equal("30元激活", World.Label("UI_SpVIP/BuyBtn/Label"));
			Assert.Equal(2, World.Find("UI_SpVIP/ScrollView/Grid").GetComponentsInChildren<UIItemCtrl>().Length);
			World.Click("UI_SpVIP/BuyBtn");
			Assert.Contains("|42003|", Utils.LastPayOrder);
			Assert.False(Utils.LastPayPaid);
			Assert.True(World.RunUntil(() => World.UI(Shark.EUIID.UI_SpVIP) == null, 5));
		}
		finally
		{
			UIManager.CloseUI(Shark.EUIID.UI_SpVIP);
		}
	}
}
