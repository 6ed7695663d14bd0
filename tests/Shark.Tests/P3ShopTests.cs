using Xunit;

// The shop window (JieYuanShopUI, 572) that the YuanShen boss page's shop button opens with shop 700: the goods of the
// server's GC_RetShopGoods, the first chosen; buying it sends CG_ShopBuy_Ask and the answer's tip shows; the good priced
// in YuanShen essence (none owned) shows its tip and sends nothing.
[Collection("network")]
public class P3ShopTests
{
	const string W = "JieYuanShopUI/";

	[Fact]
	public void TheYuanShenBossShopListsItsGoodsAndBuysOne()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HuaShen/Close/Open/Btn");
		World.WaitUI(UIInfo.YuanShenMainUI);
		try
		{
			World.Find("YuanShenMainUI/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			World.Click("YuanShenMainUI/MainPanel/YuanShenBoss/RightRoot/ShopBtn");
			World.WaitUI(UIInfo.JieYuanShopUI);
			Assert.Contains("\"ShopId\":700", World.Sent("CG_RequestShopGoods"));
			Assert.True(World.RunUntil(() => World.Find(W + "Middle/ScrollView/Grid/700002") != null));
			Assert.Equal("元神商店", World.Label(W + "UICommonTitle/Title"));
			Assert.Equal("中级血脉丹", World.Label(W + "Middle/ScrollView/Grid/700002/LabelName"));
			Assert.Equal("强化石", World.Label(W + "Right/ShopBuy/Item/LabelName"));
			Assert.Equal("[FBFFFF]20", World.Label(W + "Right/Money/NeedGold/GoldNumTxt"));
			World.Click(W + "Right/BuyBtn");
			Assert.Contains("\"shopItemId\":700001", World.Sent("CG_ShopBuy_Ask"));
			Assert.True(World.TipShown(3117));

			World.Click(W + "Middle/ScrollView/Grid/700002");
			Assert.Equal("[FBFFFF]5/[B8D7FF]5", World.Label(W + "Right/LimitCount/Num"));
			World.Drain();
			World.Click(W + "Right/BuyBtn");
			Assert.True(World.TipShown(650108));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_ShopBuy_Ask"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JieYuanShopUI);
			UIManager.CloseUI(UIInfo.YuanShenMainUI);
		}
	}
}
