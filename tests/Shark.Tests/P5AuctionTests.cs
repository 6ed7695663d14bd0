using System.Linq;
using UnityEngine;
using Xunit;

// Auction: the item tip's 拍卖 asks the server about a second password (CG_Level2PwdShow type 3, UI_Auction), whose
// answer opens the auction house (107) on its sale page; a bag cell there opens the put-up tip (260): a total under 2
// shows tip 1662110, 100 typed on its number board puts the lingzhi up (CG_StallOn) and the stall shows it. The buy
// tab lists the server's lots (CG_SearchAuctionItem_Ask); a lot's buy button opens the buy tip, whose buy sends
// CG_BuyAuctionItem: the lot comes into the bag and the list is asked again (GC_AfterBuy). The sale page's deal
// record button asks the server's records (CG_AuctionDealRecord_Ask), shown in the deal record window (124).
[Collection("network")]
public class P5AuctionTests
{
	const string Sale = "AuctionUI/PanelContainer/NewWantSaleLogic/";
	const string Buy = "AuctionUI/PanelContainer/NewWantBuyLogic/";

	[Fact]
	public void TheTipsAuctionButtonOpensTheAuctionHouseWherePuttingUpAndBuyingGoToTheServer()
	{
		World.Enter();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		try
		{
			// the lingzhi's cell, scrolling the bag's list down to it
			Transform table = World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table").transform;
			UIItemCtrl cell = null;
			for (int start = 0; cell == null && start < pool.TotalBagSize; start += table.childCount)
			{
				table.GetComponent<ItemWrapScrollViewContent>().ResetPosition(start);
				cell = table.GetComponentsInChildren<UIItemCtrl>().FirstOrDefault(c => c.Item != null && c.Item.ItemGuid == 5100001);
			}
			cell.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
			tip.GetComponentsInChildren<TipsBtnItem>().First(b => b.GetComponentInChildren<UILabel>().text == "拍卖")
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.Contains("\"type\":3", World.Sent("CG_Level2PwdShow"));
			Assert.NotNull(World.WaitUI(UIInfo.AuctionUI));
			World.Sent("CG_AuctionStall_Ask");
			Assert.True(World.RunUntil(() => World.Label(Sale + "Stall/Count") == "0/8"));
			// the deal record (124): the server's lingzhi bought and sold
			World.Click(Sale + "DealBtn");
			World.Sent("CG_AuctionDealRecord_Ask");
			const string Rec = "RealRecordPanelLogic/MainPanel/";
			World.WaitUI(UIInfo.RealRecordPanelLogic);
			Assert.True(World.RunUntil(() => World.Find(Rec + "Sale/ScrollView/Grid/0/Price")?.GetComponent<UILabel>().text == "50", 5));
			Assert.Equal("80", World.Label(Rec + "Buy/ScrollView/Grid/0/Price"));
			World.Click(Rec + "CloseBtn");
			Assert.NotNull(World.WaitUI(UIInfo.AuctionUI));

			World.Click(Sale + "Bag/ScrollView/Grid/Row0/Cell0/Item");
			Assert.Contains("\"type\":0", World.Sent("CG_Level2PwdShow"));
			Assert.Contains("105900001", World.Sent("CG_GetAuctionItemPirce_Ask"));
			World.WaitUI(UIInfo.NewAuctionItemTip);
			Assert.Equal("物品上架", World.Label("NewAuctionItemTip/Title"));
			Assert.Equal("5", World.Label("NewAuctionItemTip/Count"));
			World.Click("NewAuctionItemTip/StallOn/StallOnBtn");
			Assert.True(World.TipShown(1662110));
			World.Click("NewAuctionItemTip/TotalPrice");
			foreach (string key in new[] { "1", "0", "0" }) World.Click("NewAuctionItemTip/NumBoard/" + key);
			Assert.Equal("100", World.Label("NewAuctionItemTip/TotalPrice"));
			// put up with a second password (383): below VIP 4 its tip; at VIP 4 six digits, asked, go with CG_StallOn
			World.Click("NewAuctionItemTip/StallOn/PasswordBtn");
			Assert.True(World.TipShown(1662111));
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":4}}");
			World.Click("NewAuctionItemTip/StallOn/PasswordBtn");
			World.WaitUI(UIInfo.TipAuctionPassword);
			foreach (string key in new[] { "1", "2", "3", "4", "5", "6" }) World.Click("TipAuctionPassword/Keys/" + key);
			Assert.Equal("123456", World.Label("TipAuctionPassword/Password"));
			World.Click("TipAuctionPassword/OkBtn");
			World.Click("MessageBox/OKBtn");
			string stallOn = World.Sent("CG_StallOn");
			Assert.Contains("\"Price\":100", stallOn);
			Assert.Contains("123456", stallOn);
			if (World.Find("NewAuctionItemTip") != null) World.Click("NewAuctionItemTip/CloseBtn");
			Assert.True(World.RunUntil(() => World.Label(Sale + "Stall/Count") == "1/8"));
			Assert.Equal("灵芝", World.Label(Sale + "Stall/ScrollView/Grid/0/Have/Name"));
			Assert.Null(pool.BackPack.GetItemByGuid(5100001));

			World.Send("GC_Sync_Coin {\"m_Money\":500,\"m_YuanBao\":1000,\"m_IsNoTip\":true,\"m_VipLvl\":2}");
			World.Find("AuctionUI/Tabs/Grid").transform.GetChild(0).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Sent("CG_SearchAuctionItem_Ask");
			Assert.True(World.RunUntil(() => World.Find(Buy + "Third/ScrollView/Grid/Item1")?.activeInHierarchy == true));
			Assert.Equal("药材", World.Label(World.Find(Buy + "First/ScrollView/Grid").transform.GetChild(0).gameObject, "Name"));
			Assert.Equal("灵芝", World.Label(Buy + "Third/ScrollView/Grid/Item0/Name"));
			Assert.Equal("60", World.Label(Buy + "Third/ScrollView/Grid/Item0/TotalPrice"));
			Assert.Equal("400", World.Label(Buy + "Third/ScrollView/Grid/Item1/TotalPrice"));
			World.Click(Buy + "Third/ScrollView/Grid/Item0/BuyBtn");
			Assert.Contains("\"type\":4", World.Sent("CG_Level2PwdShow"));
			World.WaitUI(UIInfo.AuctionBuyTip);
			Assert.Equal("500", World.Label("AuctionBuyTip/OwnerPrice"));
			World.Click("AuctionBuyTip/BuyBtn");
			Assert.Contains("5200001", World.Sent("CG_BuyAuctionItem"));
			World.Sent("CG_SearchAuctionItem_Ask");
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemByGuid(5200001) != null));

			// a role whose second password is locked: the server's show 1 (typed here) for the buy (type 4) opens the unlock
			// window (491); its password goes out and the server's answer goes on with the lot's buy (the buy tip)
			UIManager.CloseUI(UIInfo.AuctionBuyTip);
			World.Send("GC_Level2PwdShow {\"type\":4,\"show\":1}");
			World.WaitUI(UIInfo.Level2PwdUnLockUILogic);
			World.Type("Level2PwdUnLockUILogic/Input", "654321");
			World.Click("Level2PwdUnLockUILogic/OKBtn");
			Assert.Contains("654321", World.Sent("CG_SetLevel2Pwd_Ask"));
			World.WaitUI(UIInfo.AuctionBuyTip);
			Assert.Null(World.UI(UIInfo.Level2PwdUnLockUILogic));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.AuctionBuyTip);
			UIManager.CloseUI(UIInfo.Level2PwdUnLockUILogic);
			UIManager.CloseUI(UIInfo.NewAuctionItemTip);
			UIManager.CloseUI(UIInfo.AuctionUI);
			UIManager.CloseUI(UIInfo.BAG);
			World.RunFrames(2);
		}
	}
}
