using Shark;
using Xunit;

// Shops: the ShenYu window's shop button opens the exchange shop (18, ShopJiFenOnlyPanel) on its ShenYu page (type
// 105), which asks CG_RequestShopGoods: the server's goods listed, the first selected with its text; the buy button
// sends CG_ShopBuy_Ask and the answer shows tip 3117; a good dearer than the role's points shows tip 2003103.
[Collection("network")]
public class P5ShopTests
{
	const string Shop = "ExchangeShopUI/";
	const string Goods = Shop + "Middle/ScrollView/Grid/";

	[Fact]
	public void TheShenYuShopListsItsGoodsBuysOneAndTellsOfTooFewPoints()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/ShenYu");
		World.WaitUI(UIInfo.ShenYuUILogic);
		// the role's arena points: the server's coin data on entering (500)
		Assert.Equal(500, GameManager.gameManager.PlayerDataPool.Money.GetMoney_Arena());
		try
		{
			World.Drain();
			World.Click("ShenYuUILogic/MainPanel/ShenYuMainPanel/StoreBtn");
			World.WaitUI(UIInfo.ExchangeShopUI);
			Assert.Equal("CG_RequestShopGoods {\"ShopId\":105}", World.Sent("CG_RequestShopGoods"));
			Assert.True(World.RunUntil(() => World.Find(Goods + "105000002") != null));
			Assert.Equal("神域商店", World.Label(Shop + "Left/ScrollView/Grid/105/Hover/LabelType"));
			Assert.Equal("强化石", World.Label(Goods + "105000001/LabelName"));
			Assert.Equal("1000", World.Label(Goods + "105000002/LabelMoney"));
			Assert.Equal("5", World.Label(Goods + "105000002/LimitCount"));
			Assert.Equal("强化装备所需的材料。", World.Label(Shop + "Right/ShopBuy/Item/LabelDescribe/LabelDescribe"));

			World.Click(Shop + "Right/BuyBtn");
			Assert.Equal("CG_ShopBuy_Ask {\"shopItemId\":105000001,\"shopItemNum\":1}", World.Sent("CG_ShopBuy_Ask"));
			Assert.True(World.RunUntil(() => World.TipShown(3117)));

			World.Click(Goods + "105000002");
			Assert.Equal("金创药", World.Label(Shop + "Right/ShopBuy/Item/LabelName"));
			World.Drain();
			World.Click(Shop + "Right/BuyBtn");
			Assert.True(World.TipShown(2003103, "竞技积分"));
			Assert.DoesNotContain(World.SentDuring(0.5), line => line.StartsWith("CG_ShopBuy_Ask"));
		}
		finally
		{
			if (World.UI(UIInfo.ExchangeShopUI) != null) World.Click(Shop + "CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ExchangeShopUI) == null));
			if (World.UI(UIInfo.ShenYuUILogic) != null) World.Click("ShenYuUILogic/UICommonTitle/Close");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ShenYuUILogic) == null));
		}
	}

	// the goods listed again (the server's GC_RetShopGoods), now none: the list empties, nothing is picked
	[Fact]
	public void TheShenYuShopListedAgainWithNoGoodsEmptiesItsList()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/ShenYu");
		World.WaitUI(UIInfo.ShenYuUILogic);
		System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();
		UnityEngine.Application.LogCallback keep = (text, stack, type) => { if ((text + stack).Contains("ShopJiFenOnlyPanel")) errors.Add(text); };
		try
		{
			World.Click("ShenYuUILogic/MainPanel/ShenYuMainPanel/StoreBtn");
			World.WaitUI(UIInfo.ExchangeShopUI);
			Assert.True(World.RunUntil(() => World.Find(Goods + "105000002") != null));
			UnityEngine.Application.logMessageReceived += keep;
			World.Send("GC_RetShopGoods {\"ShopId\":105,\"RefreshTimeType\":-1,\"RefreshTime\":0,\"CanRefreshByHand\":false,\"HandRefreshMoneyType\":0,\"HandRefreshMoneyNum\":0,\"GoodsList\":[]}");
			Assert.True(World.RunUntil(() => World.Find(Goods + "105000001") == null));
			Assert.Empty(errors);
		}
		finally
		{
			UnityEngine.Application.logMessageReceived -= keep;
			if (World.UI(UIInfo.ExchangeShopUI) != null) World.Click(Shop + "CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ExchangeShopUI) == null));
			if (World.UI(UIInfo.ShenYuUILogic) != null) World.Click("ShenYuUILogic/UICommonTitle/Close");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ShenYuUILogic) == null));
		}
	}

	// the points shop (159, ShopJiFenPanel; its tab ShopTabLogic lists FB_ShopClass 2's shop types): the emotion pack's
	// buy button (TipEmotion) opens it through the pack's get-path (FB_GetPathBase 1: shop 107), which asks shop 107's
	// goods with the pack picked; buying it sends CG_ShopBuy_Ask (tip 3117); a good paid in bound diamonds the role lacks: tip 3126
	[Fact]
	public void TheEmotionPacksBuyButtonOpensThePointsShopOnThePack()
	{
		const string Room = "UI_MainUI/Left/ChatRoomUI/ChatRoom", P = "ShopJiFenPanel/";
		World.Enter();
		World.Click("UI_MainUI/BottomLeft/ChatUI/InputBtn");
		try
		{
			World.Click(Room + "/Bottom/InputContainer/EmotionBtn");
			Assert.True(World.RunUntil(() => World.Find(Room + "/EmotionPanel/EmotionList/Grid/20") != null, 5));
			World.Click(Room + "/EmotionPanel/EmotionList/Grid/20/InActive");
			World.Click(Room + "/EmotionPanel/Lock/UnlockBtn");
			World.WaitUI(UIInfo.TipEmotion);
			World.Drain();
			World.Click("TipEmotion/BuyPanel/BuyBtn");
			World.WaitUI(UIInfo.ShopJiFenPanel);
			Assert.Equal("CG_RequestShopGoods {\"ShopId\":107}", World.Sent("CG_RequestShopGoods"));
			Assert.Equal("积分商店", World.Label(P + "Left/ScrollView/Grid/107/Hover/LabelType"));
			Assert.Equal("声望商店", World.Label(P + "Left/ScrollView/Grid/108/SpriteBg/LabelType"));
			Assert.True(World.RunUntil(() => World.Find(P + "Middle/ScrollView/Grid/107000002") != null));
			Assert.Equal("萌宠表情包", World.Label(P + "Middle/ScrollView/Grid/107000001/LabelName"));
			Assert.Equal("萌宠表情包", World.Label(P + "Right/ShopBuy/Item/Name"));
			Assert.Equal("使用后解锁萌宠动态表情。", World.Label(P + "Right/ShopBuy/Item/Describe/LabelDescribe/LabelDescribe"));

			World.Click(P + "Right/BuyBtn");
			Assert.Equal("CG_ShopBuy_Ask {\"shopItemId\":107000001,\"shopItemNum\":1}", World.Sent("CG_ShopBuy_Ask"));
			Assert.True(World.RunUntil(() => World.TipShown(3117)));

			World.Click(P + "Middle/ScrollView/Grid/107000002");
			Assert.Equal("强化石", World.Label(P + "Right/ShopBuy/Item/Name"));
			World.Drain();
			World.Click(P + "Right/BuyBtn");
			Assert.True(World.TipShown(3126));
			Assert.DoesNotContain(World.SentDuring(0.5), line => line.StartsWith("CG_ShopBuy_Ask"));
			World.Click(P + "CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ShopJiFenPanel) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ShopJiFenPanel);
			if (World.Find("TipEmotion") != null) World.Click("TipEmotion/CloseBtn");
			World.Click(Room + "/EmotionPanel/EmotionList/Grid/10/InActive");
			World.Click(Room + "/EmotionPanel/CloseBtn");
			World.Click(Room + "/CloseBtn");
		}
	}
}
