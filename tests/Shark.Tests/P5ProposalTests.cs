using Xunit;

// The proposal: the server's GC_ShowQuestionUI {UIID:397} opens the HongNiang window; its 配对好友 opens the marriage
// steps (MarryMainUI 388), whose 提亲 opens the proposal (AskMarryPanel 389): the grades of FB_MarryBaseInfo and the
// online friends of level 180 of the other sex. Proposing with no one picked: tip 34578; a friend picked, the
// proposal goes out as CG_MyMarry_Ask and the server's answer shows its tip.
[Collection("network")]
public class P5ProposalTests
{
	const string Friend = "{\"Member\":{\"Guid\":200004,\"Name\":\"Xiyan\",\"Level\":190,\"Menpai\":10,\"Sex\":1,\"Portrait\":0,\"GuildId\":-1,\"isOnline\":true,\"ObjId\":0},\"FriendPoint\":10,\"Type\":2,\"Group\":0,\"IsVerif\":false}";
	const string Ask = "AskMarryPanel/";

	[Fact]
	public void AFriendIsProposedTo()
	{
		World.Enter();
		try
		{
			World.Send("GC_AddFriend {\"FriendUnit\":" + Friend + "}");
			World.Send("GC_ShowQuestionUI {\"UIID\":397}");
			World.WaitUI(UIInfo.HongNiangPanel);
			Assert.Equal("180级后红娘才为你牵线", World.Label("HongNiangPanel/Label"));
			World.Click("HongNiangPanel/Btn1");
			World.WaitUI(UIInfo.MarryMainUI);
			World.Click("MarryMainUI/TiQinBtn");
			World.WaitUI(UIInfo.AskMarryPanel);
			Assert.Equal("Lanxi", World.Label(Ask + "MyName"));
			Assert.Equal("520", World.Label(Ask + "TagList/1/MoneyNum"));
			Assert.Equal("5200", World.Label(Ask + "TagList/3/MoneyNum"));
			Assert.NotNull(World.Find(Ask + "TagList/3/True"));
			World.Click(Ask + "OkBtn");
			Assert.True(World.TipShown(34578));
			World.Click(Ask + "FriendBtn");
			World.Click(Ask + "FriendList/Grid/200004");
			Assert.Equal("Xiyan", World.Label(Ask + "OtherName"));
			World.Click(Ask + "OkBtn");
			Assert.Equal("CG_MyMarry_Ask {\"MarryType\":3,\"OtherGuid\":200004}", World.Sent("CG_MyMarry_Ask"));
			Assert.True(World.TipShown(34510));
		}
		finally
		{
			if (World.Find("AskMarryPanel") != null) World.Click(Ask + "CloseBtn");
			if (World.Find("MarryMainUI") != null) World.Click("MarryMainUI/CloseBtn");
			World.Send("GC_DelFriend {\"Guid\":200004}");
			World.RunFrames(2);
		}
	}
}
