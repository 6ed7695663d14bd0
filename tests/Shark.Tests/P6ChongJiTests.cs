using Shark;
using Xunit;

// 冲级返利 (ChongJi): the HUD's XianShiMiaoSha2 button shows while mission data 2721 (its end time, seconds) runs and
// opens ChongJiMainPanel (3030): four tabs, the first tier's gift (FB_ChongJiGift 1) with its buy, which goes to the
// payment stand-in and stays unpaid.
[Collection("network")]
public class P6ChongJiTests
{
	const string Btn = "XianShiMiaoSha2UI/Widget/OpenBtn";
	const string Gift = "MainPanel/ChongJiGiftPanel1";

	[Fact]
	public void TheHudButtonOpensTheTiersAndTheBuyStaysUnpaid()
	{
		World.Enter();
		long end = (long)(System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalSeconds + 3600;
		try
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":2721,\"m_nData\":" + end + "}");
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateYuanBao);
			Assert.True(World.RunUntil(() => World.Find(Btn) != null));
			World.Click(Btn);
			UnityEngine.GameObject ui = World.WaitUI(UIInfo.ChongJiFanliUI);
			Assert.Equal(4, ui.transform.Find("Tabs/Grid").childCount);
			Assert.Equal("60", World.Label(ui, Gift + "/LSprite/Level"));
			Assert.Contains("一档", World.Label(ui, "Tabs/Grid/0/Label"));
			World.Click(ui, Gift + "/BuyBtn");
			Assert.Contains("|401|shark.gift.chongji1|0|1|600|", Utils.LastPayOrder);
			Assert.False(Utils.LastPayPaid);
			Assert.True(ui.transform.Find(Gift + "/BuyBtn").gameObject.activeSelf);
		}
		finally
		{
			if (World.UI(UIInfo.ChongJiFanliUI) != null)
			{
				UIManager.CloseUI(UIInfo.ChongJiFanliUI);
			}
			World.Send("GC_Sync_MD {\"m_nIdx\":2721,\"m_nData\":0}");
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateYuanBao);
			World.RunFrames(2);
		}
		Assert.Null(World.UI(UIInfo.ChongJiFanliUI));
		Assert.Null(World.Find(Btn));
	}
}
