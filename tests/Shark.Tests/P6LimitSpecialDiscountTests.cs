using Shark;
using Xunit;

// 限时特惠 (LimitSpecialDiscount 3097): on the server's second day open (the server's clock on 2026-12-02) the activity menu's
// FB_ActivityBase 1060 opens it on that day's bags of FB_TimeLimitBag (two tabs), the first's items and price; its buy goes
// to the payment stand-in (unpaid); the second, bought (GC_BuyRMBGiftSuccess's list), shows bought instead.
[Collection("network")]
public class P6LimitSpecialDiscountTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/LimitSpecialDiscount";
	const string Root = "LimitSpecialDiscount";

	static void Clock(long pong)
	{
		long now = System.DateTime.Now.Ticks / 10000;
		World.Send("Msg_Pong {\"send_ping_time\":" + now + ",\"send_pong_time\":" + (pong < 0 ? now : pong) + "}");
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
		World.RunFrames(5);
	}

	[Fact]
	public void TheDaysBagsShowAndTheBoughtOneIsMarked()
	{
		World.Enter();
		Clock(new System.DateTime(2026, 12, 2, 12, 0, 0).Ticks / 10000);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Item) != null));
			World.Click(Item);
			World.WaitUI(UIInfo.LimitSpecialDiscount);
			Assert.NotNull(World.Find(Root + "/Tabs/1"));
			Assert.Null(World.Find(Root + "/Tabs/2"));
			Assert.Equal(2, World.Find(Root + "/Grid").transform.childCount);
			Assert.StartsWith("剩余时间：11时", World.Label(Root + "/Time"));
			World.Click(Root + "/BuyBtn");
			Assert.Contains("|107|shark.gift.tehui6|", Utils.LastPayOrder);
			Assert.False(Utils.LastPayPaid);
			World.Click(Root + "/Tabs/1");
			Assert.NotNull(World.Find(Root + "/Bought"));
			Assert.Null(World.Find(Root + "/BuyBtn"));
			Assert.Equal(3, World.Find(Root + "/Grid").transform.childCount);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LimitSpecialDiscount);
			Clock(-1);
		}
	}
}
