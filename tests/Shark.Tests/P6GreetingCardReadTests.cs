using Shark;
using Xunit;

// 贺卡 (GreetingCardUIRoot 582) from the activity menu's 3104: the reading page (tab 2) lists the cards received and
// opens the first unread one (CG_CheckGreetingCard; the reply marks it read); deleting one (CG_DeleteGreetingCard)
// takes it off. The prize page (tab 3) shows the token mission; its button closes the window, and once the token is
// got (mission flag 8) it tips instead.
[Collection("network")]
public class P6GreetingCardReadTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/GreetingCard";
	const string Read = "GreetingCardUIRoot/MainPanel/CheckCardsPanel";
	const string Gift = "GreetingCardUIRoot/MainPanel/GreetingGiftPanel";

	static void Open(int tab)
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.GreetingCardUIRoot);
		World.Find("GreetingCardUIRoot/Tabs/Grid").transform.GetChild(tab).gameObject.SendMessage("OnClick");
	}

	[Fact]
	public void TheReadingPageOpensAndDeletesACard()
	{
		Open(1);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Read + "/Info") != null));
			Assert.Contains("\"Guid\":7001", World.Sent("CG_CheckGreetingCard"));
			Assert.Equal("致Lanxi：", World.Label(Read + "/Info/Title"));
			Assert.Equal("Qingyue", World.Label(Read + "/Info/Sender"));
			Assert.Equal("Qingfeng", World.Label(Read + "/ScrollView/Grid/7002/Opened/Name"));
			Assert.True(World.RunUntil(() => World.Find(Read + "/ScrollView/Grid/7001/Opened") != null));
			World.Click(Read + "/ScrollView/Grid/7002");
			Assert.Equal("祝你步步高升！", World.Label(Read + "/Info/Content"));
			World.Click(Read + "/Info/DeleteBtn");
			Assert.Contains("\"Guid\":7002", World.Sent("CG_DeleteGreetingCard"));
			Assert.True(World.RunUntil(() => World.Find(Read + "/ScrollView/Grid/7002") == null));
			World.Click(Read + "/Info/ResendBtn");
			Assert.True(World.RunUntil(() => World.Find("GreetingCardUIRoot/MainPanel/GreetingCardPanel") != null));
		}
		finally
		{
			World.Click("GreetingCardUIRoot/UICommonTitle/Close");
		}
	}

	[Fact]
	public void ThePrizePageGoesToItsMissionOnce()
	{
		Open(2);
		Assert.True(World.RunUntil(() => World.Find(Gift + "/Mission") != null));
		Assert.Equal("完成信物任务：0/1", World.Label(Gift + "/Mission"));
		World.Click(Gift + "/Btn");
		Assert.True(World.RunUntil(() => World.UI(UIInfo.GreetingCardUIRoot) == null));
		World.Send("GC_Sync_MF {\"m_nIdx\":8,\"m_bFlag\":true}");
		Open(2);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Gift + "/Mission") != null && World.Label(Gift + "/Count") == "已得贺卡信物：2"));
			World.Click(Gift + "/Btn");
			Assert.True(World.TipShown(30007043));
			Assert.NotNull(World.UI(UIInfo.GreetingCardUIRoot));
		}
		finally
		{
			World.Click("GreetingCardUIRoot/UICommonTitle/Close");
			World.Send("GC_Sync_MF {\"m_nIdx\":8,\"m_bFlag\":false}");
		}
	}
}
