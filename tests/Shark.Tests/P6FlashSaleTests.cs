using System;
using Shark;
using Xunit;

// 限时抢购: while GC_ServerConfig's flash-sale times run (XianShiActivityBaseId 1007) the activity menu shows it and opens
// the festival window (340), which lands on the flash-sale page when no festival of its own runs yet (the server's
// clock before the festivals' start): the prices of FB_SYHXianShiQiangGou 1, each price's goods asked of the server
// (CG_XianShiQiangGou_Ask), the buys left; the buy goes to the server as a purchase (CG_BuyTianYuGift_Ask, unpaid).
[Collection("network")]
public class P6FlashSaleTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/XianShiQiangGou";
	const string Page = "XianYuMainPanel/PanelContainer/XianShiQiangGouPanel";

	static void Clock(DateTime time)
	{
		World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + time.Ticks / TimeSpan.TicksPerMillisecond + "}");
		World.Drain();
	}

	[Fact]
	public void TheMenusFlashSaleShowsEachPricesGoodsAndBuys()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		Clock(new DateTime(2025, 12, 15, 12, 0, 0));
		try
		{
			World.Click(Item);
			World.WaitUI(UIInfo.XianYuMainPanel);
			Assert.True(World.RunUntil(() => World.Find(Page + "/ItemGrid") != null && World.Find(Page + "/ItemGrid").transform.childCount == 2));
			Assert.Contains("\"Index\":0", World.Sent("CG_XianShiQiangGou_Ask"));
			Assert.Equal("6元", World.Label(Page + "/TagScrollView/Grid/0/Active/Label"));
			Assert.Equal("30元", World.Label(Page + "/TagScrollView/Grid/1/UnActive/Label"));
			Assert.Equal("6", World.Label(Page + "/Price/Label"));
			Assert.True(World.RunUntil(() => World.Label(Page + "/Limit") == "限购剩余：2"));
			World.Click(Page + "/BuyBtn");
			Assert.Contains("\"id\":102", World.Sent("CG_BuyTianYuGift_Ask"));
			// the second price: its one buy already made (mission data 194)
			World.Click(Page + "/TagScrollView/Grid/1/UnActive");
			Assert.Contains("\"Index\":1", World.Sent("CG_XianShiQiangGou_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Page + "/ItemGrid").transform.childCount == 1));
			Assert.Equal("30", World.Label(Page + "/Price/Label"));
			Assert.True(World.RunUntil(() => World.Label(Page + "/Limit") == "已抢完，剩余：0"));
			Assert.NotNull(World.Find(Page + "/NoBtn"));
			Assert.Null(World.Find(Page + "/BuyBtn"));
		}
		finally
		{
			if (World.UI(UIInfo.XianYuMainPanel) != null)
				World.Click("XianYuMainPanel/Close");
			Clock(DateTime.Now);
			// the festivals' rows, should the menu's minute check have met the early clock, come back at its next one
			World.RunUntil(() => World.Find(Item.Replace("XianShiQiangGou", "FestivalSignIn")) != null, 60);
		}
		Assert.Null(World.UI(UIInfo.XianYuMainPanel));
	}
}
