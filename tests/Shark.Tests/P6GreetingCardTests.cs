using Shark;
using Xunit;

// 贺卡传情 (GreetingCardUIRoot 582): while the server's greeting card times run the activity menu's 3104 opens it on its
// writing page: the cards left (mission data 369) and a greeting; sending without a receiver tips; a friend chosen from
// the list, the send goes as CG_SendGreetingCard and the server's answer leaves one card less and one more sent.
[Collection("network")]
public class P6GreetingCardTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/GreetingCard";
	const string Page = "GreetingCardUIRoot/MainPanel/GreetingCardPanel";

	[Fact]
	public void TheMenusGreetingCardGoesToAFriend()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.GreetingCardUIRoot);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Page + "/CardCount") != null));
			Assert.Equal("[5FFFB9]3[-]", World.Label(Page + "/CardCount"));
			Assert.Equal("0/3", World.Label(Page + "/Reward2/Label"));
			World.Click(Page + "/SendBtn");
			Assert.True(World.TipShown(30007005));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_SendGreetingCard "));
			World.Click(Page + "/Receiver");
			Assert.Equal("Qingyue", World.Label(Page + "/Names/ScrollView/Grid/200001"));
			World.Click(Page + "/Names/ScrollView/Grid/200001");
			Assert.Equal("Qingyue", World.Label(Page + "/Receiver"));
			World.Click(Page + "/SendBtn");
			Assert.Contains("\"ReceiverGuid\":200001", World.Sent("CG_SendGreetingCard"));
			Assert.True(World.RunUntil(() => World.Label(Page + "/CardCount") == "[5FFFB9]2[-]"));
			Assert.Equal("1/3", World.Label(Page + "/Reward2/Label"));
		}
		finally
		{
			World.Click("GreetingCardUIRoot/UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.GreetingCardUIRoot));
	}
}
