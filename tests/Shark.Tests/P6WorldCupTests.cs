using Shark;
using Xunit;

// 世界杯 (WorldCupMainUI 362): while the server's World Cup times run the activity menu's 1010 opens it; its credit shop
// tab asks the goods (CG_RequestWorldCupData 2) and lists them; a sold-out good tips; exchanging one opens the exchange
// tip (365), whose button sends CG_BuyWorldCupShopItem and the reply counts it on the good.
[Collection("network")]
public class P6WorldCupTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/WorldCup";
	const string Grid = "WorldCupMainUI/CreditShop/ScrollView/Grid";

	[Fact]
	public void TheWorldCupShopListsAndExchangesAGood()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.WorldCupMainUI);
		try
		{
			World.Click("WorldCupMainUI/Tabs/CreditShopTab");
			Assert.Contains("\"Type\":2", World.Sent("CG_RequestWorldCupData"));
			Assert.True(World.RunUntil(() => World.Find(Grid) != null && World.Find(Grid).transform.childCount == 2));
			var sold = World.Find(Grid).transform.GetChild(1).gameObject;
			Assert.Equal("已售罄", World.Label(sold, "Count"));
			World.Click(sold, "BuyBtn");
			Assert.True(World.TipShown(1663057));
			Assert.Equal("可兑换5次", World.Label(Grid + "/ShopItem/Count"));
			World.Click(Grid + "/ShopItem/BuyBtn");
			World.WaitUI(UIInfo.WorldCupShopUI);
			Assert.Equal("10", World.Label("TipExchangeItem/Cost/Price"));
			World.Click("TipExchangeItem/BuyBtn");
			Assert.Contains("\"Id\":1", World.Sent("CG_BuyWorldCupShopItem"));
			Assert.True(World.RunUntil(() => World.Label(Grid + "/ShopItem/Count") == "可兑换4次"));
			Assert.Null(World.UI(UIInfo.WorldCupShopUI));
		}
		finally
		{
			World.Click("WorldCupMainUI/CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.WorldCupMainUI));
	}
}
