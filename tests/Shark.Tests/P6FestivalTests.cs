using Shark;
using Xunit;

// 节日商店: while the server's festival shop runs (GC_ServerConfig's FesShopActivityBaseId 1005 and its times) the
// top-right activity menu shows it and opens the festival window (340) on its shop tab: the server's goods with the
// 粽子 held and asked, the exchanges left; an exchange sends CG_TimeLimitActivity_Ask 7 and the reply refreshes the
// page; with the 粽子 gone (used elsewhere) the exchange tips that they are lacking.
[Collection("network")]
public class P6FestivalTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalShop";
	const string Grid = "XianYuMainPanel/PanelContainer/FestivalShopLogic/Panel/ScrollView/Grid";

	[Fact]
	public void TheMenusFestivalShopExchangesAndTipsWithoutTheItem()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		int zongZi = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102600001);
		int bought = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.HardCode1_FestivalShopInfo_ED);
		try
		{
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/FestivalShop"); // the sign-in tab comes first
			Assert.True(World.RunUntil(() => World.Find(Grid) != null && World.Find(Grid).transform.childCount == 2));
			Assert.Equal("节日期间，用粽子兑换好礼", World.Label("XianYuMainPanel/PanelContainer/FestivalShopLogic/Desc"));
			Assert.Equal("强化石", World.Label(Grid + "/ShopItem/Name"));
			Assert.Equal("[FBFFFF]3/1", World.Label(Grid + "/ShopItem/Cost"));
			Assert.Equal("5", World.Label(Grid + "/ShopItem/Num"));
			Assert.Equal("[FF5D6B]3/5", World.Label(World.Find(Grid).transform.GetChild(1).gameObject, "Cost"));
			World.Click(Grid + "/ShopItem/CanBtn");
			string sent; // after the window's own asks (its level-up ranks, id 0)
			do sent = World.Sent("CG_TimeLimitActivity_Ask"); while (!sent.Contains("\"TimeLimitActivityId\":7"));
			Assert.Contains("\"SelectIndex\":1", sent);
			Assert.True(World.RunUntil(() => World.Label(Grid + "/ShopItem/Num") == "4"));
			Assert.Equal("[FBFFFF]2/1", World.Label(Grid + "/ShopItem/Cost"));
			// the other two 粽子 used elsewhere: the page still offers the exchange, which tips
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6200001,\"m_nItemCount\":2}");
			World.Drain();
			World.Click(Grid + "/ShopItem/CanBtn");
			Assert.True(World.TipShown(2713, "粽子"));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_TimeLimitActivity_Ask "));
		}
		finally
		{
			World.Click("XianYuMainPanel/Close");
			// the 粽子 and the exchange count as on entering
			int gone = zongZi - GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102600001);
			if (gone > 0)
			{
				World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":6200001,\"ItemId\":102600001,\"ItemCount\":" + gone + "}],\"IsNoTip\":true}");
			}
			World.Send("GC_Sync_MD {\"m_nIdx\":298,\"m_nData\":" + bought + "}");
		}
		Assert.Null(World.UI(UIInfo.XianYuMainPanel));
	}

	// a good priced in YuanBao (ConsumMoney set, no item to give) is exchanged without asking for an item
	[Fact]
	public void AGoodPricedInYuanBaoIsExchanged()
	{
		World.Enter();
		World.Send("GC_GetFestivalShopItemInfo {\"ShopType\":1,\"ItemList\":[{\"ItemId\":101000003,\"CanBuyNum\":5,\"ConsumItemId\":-1,\"ConsumNum\":1,\"ShopId\":3,\"ItemIndex\":1,\"ConsumMoney\":" + (int)MONEYTYPE.MONEY_YUANBAO + "}]}");
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		int zongZi = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102600001);
		int bought = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.HardCode1_FestivalShopInfo_ED);
		try
		{
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/FestivalShop");
			Assert.True(World.RunUntil(() => World.Find(Grid + "/ShopItem/Name") != null && World.Label(Grid + "/ShopItem/Name") == "经验丹"));
			World.Drain();
			World.Click(Grid + "/ShopItem/CanBtn");
			string sent;
			do sent = World.Sent("CG_TimeLimitActivity_Ask"); while (!sent.Contains("\"TimeLimitActivityId\":7"));
			Assert.Contains("\"SelectIndex\":3", sent);
		}
		finally
		{
			World.Click("XianYuMainPanel/Close");
			int gone = zongZi - GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102600001);
			if (gone > 0)
			{
				World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":6200001,\"ItemId\":102600001,\"ItemCount\":" + gone + "}],\"IsNoTip\":true}");
			}
			World.Send("GC_Sync_MD {\"m_nIdx\":298,\"m_nData\":" + bought + "}");
			World.Send("GC_GetFestivalShopItemInfo {\"ShopType\":1,\"ItemList\":[{\"ItemId\":101000001,\"CanBuyNum\":5,\"ConsumItemId\":102600001,\"ConsumNum\":1,\"ShopId\":1,\"ItemIndex\":1,\"ConsumMoney\":-1},{\"ItemId\":101000002,\"CanBuyNum\":3,\"ConsumItemId\":102600001,\"ConsumNum\":5,\"ShopId\":2,\"ItemIndex\":2,\"ConsumMoney\":-1}]}");
		}
	}
}
