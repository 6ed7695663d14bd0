using Shark;
using UnityEngine;
using Xunit;

// 限时秒杀 (XianShiMiaoSha) while GC_ServerConfig's DirectPurchaseActivities runs sale kind 21: it pops up on the first
// entry and the top-right activity menu's item (FB_ActivityBase 2801) opens it; it shows FB_IapGiftReward2's rewards
// and FB_RMB's price; its buy goes to the payment stand-in, which answers unpaid (nothing is granted, buy stays);
// past the sale's end (the server's clock) the buy tips 139013. The sales of kinds 23, 25 and 26 likewise.
[Collection("network")]
public class P6LimitSaleTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/XianShiMiaoSha";

	[Fact]
	public void TheActivityMenusSaleShowsItsGoodsAndPaysUnpaid()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		if (World.UI(UIInfo.XianShiMiaoSha) != null)
		{
			World.Click("XianShiMiaoSha/CloseBtn");
		}
		World.Click(Item);
		World.WaitUI(UIInfo.XianShiMiaoSha);
		try
		{
			Assert.True(World.Find("XianShiMiaoSha/Items/Item1").activeSelf);
			Assert.True(World.Find("XianShiMiaoSha/Items/Item2").activeSelf);
			Assert.Equal("￥30", World.Label("XianShiMiaoSha/Price"));
			Assert.True(World.Find("XianShiMiaoSha/BuyBtn").activeSelf);
			World.Click("XianShiMiaoSha/BuyBtn");
			Assert.Contains("|101|shark.gift.xianshi|0|1|30|", Utils.LastPayOrder);
			Assert.False(Utils.LastPayPaid);
			World.RunFrames(10);
			Assert.True(World.Find("XianShiMiaoSha/BuyBtn").GetComponent<UIButton>().isEnabled);
			// the server's clock (its pong) past the sale's end: the buy tips 活动已结束 and pays nothing
			long now = System.DateTime.Now.Ticks / 10000;
			World.Send("Msg_Pong {\"send_ping_time\":" + now + ",\"send_pong_time\":" + (now + 5000L * 86400000) + "}");
			World.RunFrames(5);
			Utils.LastPayOrder = string.Empty;
			World.Click("XianShiMiaoSha/BuyBtn");
			Assert.True(World.TipShown(139013));
			Assert.Equal(string.Empty, Utils.LastPayOrder);
		}
		finally
		{
			long now = System.DateTime.Now.Ticks / 10000;
			World.Send("Msg_Pong {\"send_ping_time\":" + now + ",\"send_pong_time\":" + now + "}");
			World.RunFrames(5);
			// the menu's minute check may have run on the moved clock: run it again on the real one
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
			World.RunFrames(5);
			World.Click("XianShiMiaoSha/CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.XianShiMiaoSha));
	}

	// the sales of kinds 23, 25 and 26 (FB_ActivityBase 2803 限时特卖, 2805 精品特惠, 2806 感恩回馈): each window shows its gift
	// (FB_IapGift2 -> FB_RMB, FB_IapGiftReward2) and hands its buy to the payment stand-in (unpaid)
	[Fact]
	public void TheOtherSalesShowTheirGiftsAndPayUnpaid()
	{
		World.Enter();
		const string Menu = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/";
		Assert.True(World.RunUntil(() => World.Find(Menu + "GanEnHuiKui") != null));
		try
		{
			World.Click(Menu + "XianShiTeMai");
			World.WaitUI(UIInfo.XianShiTeMaiLogicUI);
			Assert.Equal("￥68", World.Label("XianShiTeMaiLogicUI/Price"));
			Assert.NotNull(World.Find("XianShiTeMaiLogicUI/ScrollView/Grid/2"));
			Assert.Null(World.Find("XianShiTeMaiLogicUI/ScrollView/Grid/3"));
			World.Click("XianShiTeMaiLogicUI/BuyBtn");
			Assert.Contains("|104|shark.gift.temai|", Utils.LastPayOrder);
			World.Click("XianShiTeMaiLogicUI/CloseBtn");

			World.Click(Menu + "JingPinTeHui");
			World.WaitUI(UIInfo.JingPinTeHuiLogic);
			Assert.Equal("命源·破军", World.Label("JingPinTeHuiLogic/Skill/Name"));
			Assert.Equal("32000", World.Label("JingPinTeHuiLogic/Combat"));
			World.Click("JingPinTeHuiLogic/CloseBtn");

			World.Click(Menu + "GanEnHuiKui");
			World.WaitUI(EUIID.UI_GanEnHuiKui);
			Assert.Equal("价值3280钻石", World.Label("UI_GanEnHuiKui/OldPrice"));
			World.Click("UI_GanEnHuiKui/BuyBtn");
			Assert.Contains("|106|shark.gift.ganen|", Utils.LastPayOrder);
			Assert.False(Utils.LastPayPaid);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.XianShiTeMaiLogicUI);
			UIManager.CloseUI(UIInfo.JingPinTeHuiLogic);
			UIManager.CloseUI(EUIID.UI_GanEnHuiKui);
		}
	}
}
