using Shark;
using Xunit;

// 大直购 (ActivityBuyMiddleUI 14): the server config's direct-buy trigger 901 (base 9000) puts its row in the activity
// menu; the window shows its gift (FB_IapGift -> FB_IapGiftReward -> FB_RMB), its items and time; the buy goes to the
// payment stand-in (unpaid, nothing sent), the daily reward sends CG_RewardType (DaZhiGouTrigger).
[Collection("network")]
public class P6DaZhiGouTests
{
	const string Root = "ActivityBuyMiddleUI";

	[Fact]
	public void TheDirectBuyWindowShowsItsGiftAndSendsItsDailyReward()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/DaZhiGou");
		World.WaitUI(UIInfo.ActivityBuyMiddleUI);
		try
		{
			Assert.Equal("￥18", World.Label(Root + "/BuyBtn/Label"));
			Assert.Equal("0/1", World.Label(Root + "/Limit"));
			Assert.Equal(2, World.Find(Root + "/ScrollView/Grid").transform.childCount);
			World.Drain();
			World.Click(Root + "/BuyBtn");
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.Contains("203"));
			World.Click(Root + "/GetBtn");
			Assert.Equal("CG_RewardType {\"Type\":0,\"nParam1\":1}", World.Sent("CG_RewardType"));
		}
		finally
		{
			World.Click(Root + "/CloseBtn");
			Assert.Null(World.UI(UIInfo.ActivityBuyMiddleUI));
		}
	}
}
