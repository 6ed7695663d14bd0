using Xunit;

// The card window's 积分商店 tab (2004, JiFenShopPanel): it asks the card shop (CG_RequestShopGoods, ShopId 5) and lists its
// cards (青龙卡, 白虎卡 with price and limit); a card opens the buy box; 购买 with too little card score shows tip 11541 and sends
// nothing; with enough it sends CG_ShopBuy_Ask and the reply shows 购买成功 and the limit left.
[Collection("network")]
public class P4CardShopTests
{
	const string P = "CardGamePanel/MainPanel/JiFenShopPanel/";
	const string Score = "GC_Update_Card_Data {\"cardsId\":[],\"cardsAmount\":[],\"cardScore\":{0},\"isSyncCardScore\":true,\"isNoTips\":true}";

	[Fact]
	public void ACardIsBoughtWithCardScore()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Card/Close/Open/Btn");
		World.WaitUI(UIInfo.CardGamePanel);
		try
		{
			World.Find("CardGamePanel/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick");
			Assert.Equal("CG_RequestShopGoods {\"ShopId\":5}", World.Sent("CG_RequestShopGoods"));
			Assert.True(World.RunUntil(() => World.Find(P + "Content") != null));
			Assert.Equal("白虎卡", World.Label(P + "Content/CardGrid/1/NameLabel"));
			Assert.Equal("100", World.Label(P + "Content/CardGrid/0/NeedGold/GoldNumTxt"));
			Assert.Equal("3", World.Label(P + "Content/CardGrid/0/CountLabel/CountNumLabel"));

			World.Click(P + "Content/CardGrid/0");
			Assert.Equal("青龙卡", World.Label(P + "ConfirmBuy/CardName"));
			World.Click(P + "ConfirmBuy/BuyBtn");
			Assert.True(World.TipShown(11541, Utils.GetMoneyName((Shark.MONEYTYPE)114)));
			Assert.DoesNotContain(World.SentDuring(0.5), l => l.StartsWith("CG_ShopBuy_Ask"));

			World.Send(Score.Replace("{0}", "200"));
			World.Click(P + "Content/CardGrid/0");
			World.Click(P + "ConfirmBuy/BuyBtn");
			Assert.StartsWith("CG_ShopBuy_Ask {\"shopItemId\":5000001,\"shopItemNum\":1", World.Sent("CG_ShopBuy_Ask"));
			Assert.True(World.TipShown(11562));
			Assert.Equal("2", World.Label(P + "Content/CardGrid/0/CountLabel/CountNumLabel"));
		}
		finally
		{
			World.Send(Score.Replace("{0}", "0"));
			World.Click("CardGamePanel/CloseBtn");
			World.Drain();
		}
	}
}
