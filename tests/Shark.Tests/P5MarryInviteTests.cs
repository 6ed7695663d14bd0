using Xunit;

// Wedding invitations: the server's GC_OpenYaoQingBinKePanel_Ret opens the invitation window (MarryYaoQingPanel 394):
// the friends of level 110 and above to invite, the guests and their limit; a friend's invite button sends
// CG_InviteGuest_Ask and the server's guest list shows the guest; more guests at the limit 50: its tip.
[Collection("network")]
public class P5MarryInviteTests
{
	const string Friend = "{\"Member\":{\"Guid\":200003,\"Name\":\"Ruoshui\",\"Level\":120,\"Menpai\":10,\"Portrait\":0,\"GuildId\":-1,\"isOnline\":true,\"ObjId\":0},\"FriendPoint\":10,\"Type\":2,\"Group\":0,\"IsVerif\":false}";

	[Fact]
	public void AFriendIsInvited()
	{
		World.Enter();
		try
		{
			World.Send("GC_AddFriend {\"FriendUnit\":" + Friend + "}");
			World.Send("GC_OpenYaoQingBinKePanel_Ret {\"HunLiId\":1,\"MaxNum\":50}");
			World.WaitUI(UIInfo.MarryYaoQingPanel);
			Assert.Equal("0/50", World.Label("MarryYaoQingPanel/Count"));
			Assert.Equal("[F4EDC6FF]Ruoshui", World.Label("MarryYaoQingPanel/Left/Grid/200003/Name"));
			Assert.NotNull(World.Find("MarryYaoQingPanel/Right/None"));
			World.Click("MarryYaoQingPanel/Left/Grid/200003/Btn");
			Assert.Equal("CG_InviteGuest_Ask {\"PlayerGuid\":200003,\"PlayerName\":\"Ruoshui\"}", World.Sent("CG_InviteGuest_Ask"));
			Assert.True(World.RunUntil(() => World.Find("MarryYaoQingPanel/Right/Grid/200003/Name") != null, 5));
			Assert.Equal("1/50", World.Label("MarryYaoQingPanel/Count"));
			World.Click("MarryYaoQingPanel/AddBtn");
			Assert.True(World.TipShown(34513));
		}
		finally
		{
			if (World.Find("MarryYaoQingPanel") != null) World.Click("MarryYaoQingPanel/CloseBtn");
			World.Send("GC_DelFriend {\"Guid\":200003}");
			World.Send("GC_InitMyHunLiId {\"HunLiId\":-1,\"MaxNum\":0,\"BinKeList\":[],\"ApplyList\":[]}");
			World.RunFrames(2);
		}
	}
}
