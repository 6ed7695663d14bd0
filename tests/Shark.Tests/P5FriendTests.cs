using Xunit;

// Friend: the skill bar's friend button asks for the friends (CG_SyncFriends) and opens the friend window (158) on
// its friend page: the server's two friends; a friend picked opens the private chat, whose line goes out as
// CG_ChatSendMsg on the private channel (8) and the friend's answer shows in it; deleting a friend below level 125
// shows the friend level's tip; its second tab (902) lists the mails.
[Collection("network")]
public class P5FriendTests
{
	const string Page = "FriendNewUI/MainPanel/PanelContainer/FriendPage/FriendPanel";

	[Fact]
	public void TheFriendButtonListsTheServersFriendsAndChatsWithOne()
	{
		World.Enter();
		try
		{
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Friend");
			Assert.Equal("CG_SyncFriends {}", World.Sent("CG_SyncFriends"));
			World.WaitUI(UIInfo.FriendNewUI);
			Assert.True(World.RunUntil(() => World.Find(Page + "/FriendList/Grid/200002/Name") != null, 5));
			Assert.Equal("Qingyue", World.Label(Page + "/FriendList/Grid/200001/Name"));
			Assert.Equal("Mochou", World.Label(Page + "/FriendList/Grid/200002/Name"));

			World.Click(Page + "/FriendList/Grid/200001");
			Assert.True(World.RunUntil(() => World.Label(Page + "/SendMessagePanel/Relation/Value") == "120", 5));
			World.Type(Page + "/SendMessagePanel/Input", "你好");
			World.Click(Page + "/SendMessagePanel/SendBtn");
			Assert.Equal("CG_ChatSendMsg {\"UrlData\":[],\"Message\":\"你好\",\"MsgType\":8,\"TargetId\":200001}", World.Sent("CG_ChatSendMsg"));
			Assert.True(World.RunUntil(() => World.Find(Page + "/SendMessagePanel/ScrollView/List/MsgLeft(Clone)/Label") != null, 5));
			Assert.Equal("在的，一起组队吧[-]", World.Label(Page + "/SendMessagePanel/ScrollView/List/MsgLeft(Clone)/Label"));
			// she is a recent contact (kept for the next login); the friends asked again restore her from what was kept
			Assert.True(GameManager.gameManager.FriendManager.IsRecent(200001));
			var recent = GameManager.gameManager.FriendManager.RecentList;
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Friend");
			Assert.Equal("CG_SyncFriends {}", World.Sent("CG_SyncFriends"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.FriendManager.RecentList != recent && GameManager.gameManager.FriendManager.IsRecent(200001), 5));

			// deleting the friend: the role (level 35) is below the friends' level
			World.Click(Page + "/DelBtn");
			Assert.True(World.TipShown(1662219));

			// the second tab: the role's mails
			World.Find("FriendNewUI/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find("FriendNewUI/MainPanel/PanelContainer/FriendMailPage/MailPanel/Left/MailScrollView/Grid/9002/Title") != null, 5));
			Assert.Equal("欢迎来到沙城", World.Label("FriendNewUI/MainPanel/PanelContainer/FriendMailPage/MailPanel/Left/MailScrollView/Grid/9002/Title"));
		}
		finally
		{
			World.Click("FriendNewUI/UICommonTitle/Close");
			World.RunFrames(2);
		}
	}

	// from level 125 the delete button asks first (AddOrDelPanelLogic, 96): its OK sends CG_DelFriend and the server's
	// GC_DelFriend takes the friend out of the list (tip 2728)
	[Fact]
	public void AFriendDeletedFromLevel125IsConfirmedAndLeavesTheList()
	{
		World.Enter();
		var me = ObjManager.Instance.MainPlayer;
		int level = me.BaseAttr.Level;
		World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":125,\"ExpLeft\":0}");
		try
		{
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Friend");
			World.WaitUI(UIInfo.FriendNewUI);
			Assert.True(World.RunUntil(() => World.Find(Page + "/FriendList/Grid/200001") != null, 5));
			World.Click(Page + "/FriendList/Grid/200001");
			World.Click(Page + "/DelBtn");
			World.WaitUI(UIInfo.AddOrDelPanelLogic);
			Assert.Equal("Qingyue", World.Label("AddOrDelPanelLogic/Name"));
			Assert.NotNull(World.Find("AddOrDelPanelLogic/DelLabel"));
			World.Click("AddOrDelPanelLogic/OkBtn");
			Assert.Contains("\"Guid\":200001", World.Sent("CG_DelFriend"));
			Assert.True(World.TipShown(2728));
			Assert.True(World.RunUntil(() => World.Find(Page + "/FriendList/Grid/200001") == null, 5));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.AddOrDelPanelLogic) == null, 5));
		}
		finally
		{
			if (World.Find("FriendNewUI/UICommonTitle/Close") != null) World.Click("FriendNewUI/UICommonTitle/Close");
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":" + level + ",\"ExpLeft\":0}");
			// the friend button asks for the friends again: the server's list brings her back
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Friend");
			World.WaitUI(UIInfo.FriendNewUI);
			World.RunUntil(() => GameManager.gameManager.FriendManager.FriendDict.ContainsKey(200001), 5);
			World.Click("FriendNewUI/UICommonTitle/Close");
			World.RunFrames(2);
		}
	}

	// from level 125 the team tab's add-friend button on a member asks first (the same window, adding): its OK sends
	// CG_AddFriend and the server's GC_AddFriend makes her a friend
	[Fact]
	public void ATeamMemberAddedAsAFriendFromLevel125IsConfirmedAndBecomesAFriend()
	{
		const string Tab = "UI_MainUI/Left/MissionShortUI/MissionAndTeam/Panel";
		const string Team = Tab + "/MainPanel/TeamRoot";
		World.Enter();
		var me = ObjManager.Instance.MainPlayer;
		int level = me.BaseAttr.Level;
		World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":125,\"ExpLeft\":0}");
		try
		{
			World.Click(Tab + "/Btns/TeamBtn");
			World.Click(Team + "/CreateTeamPanel/CreateBtn");
			Assert.True(World.RunUntil(() => World.Find(Team + "/HaveTeamPanel/Members/1/Name") != null, 5));
			World.Click(Team + "/HaveTeamPanel/Members/1");
			World.Click(Team + "/HaveTeamPanel/ButtonPanel/ButtonList/AddFriendBtn");
			World.WaitUI(UIInfo.AddOrDelPanelLogic);
			Assert.Equal("Yunhe", World.Label("AddOrDelPanelLogic/Name"));
			Assert.NotNull(World.Find("AddOrDelPanelLogic/AddLabel"));
			World.Click("AddOrDelPanelLogic/OkBtn");
			Assert.Contains("100009", World.Sent("CG_AddFriend"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.FriendManager.IsFriend(100009), 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.AddOrDelPanelLogic);
			World.Send("GC_DelFriend {\"Guid\":100009}");
			World.Send("GC_DismissTeam {}");
			World.Click(Tab + "/Btns/MissionBtn");
			UIManager.CloseUI(UIInfo.TeamRootUI);
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":" + level + ",\"ExpLeft\":0}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}

	static UnityEngine.GameObject FoundRow(string grid, string name)
	{
		UnityEngine.Transform g = World.Find(grid).transform;
		for (int i = 0; i < g.childCount; i++)
			if (g.GetChild(i).gameObject.activeSelf && World.Label(g.GetChild(i).gameObject, "Name") == name) return g.GetChild(i).gameObject;
		return null;
	}

	// the friend page's add button opens its add panel (AddFriendPanelLogic): the server's recommended players
	// (CG_SearchFriend_Ask, type 2); an empty search: tip 2731; a name searched (type 1) lists the player found; adding
	// her (level 125) sends CG_AddFriend and the server's GC_AddFriend lists the new friend
	[Fact]
	public void TheAddPanelRecommendsSearchesAndAddsAFriend()
	{
		const string A = Page + "/AddFriendPanel/";
		World.Enter();
		var me = ObjManager.Instance.MainPlayer;
		int level = me.BaseAttr.Level;
		World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":125,\"ExpLeft\":0}");
		try
		{
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Friend");
			World.WaitUI(UIInfo.FriendNewUI);
			Assert.True(World.RunUntil(() => World.Find(Page + "/AddBtn") != null, 5));
			World.Drain();
			World.Click(Page + "/AddBtn");
			Assert.Equal("CG_SearchFriend_Ask {\"SearchType\":2}", World.Sent("CG_SearchFriend_Ask"));
			Assert.True(World.RunUntil(() => World.Find(A + "ScrollView/Grid").transform.childCount == 2, 5));
			Assert.Equal("Ruoshui", World.Label(World.Find(A + "ScrollView/Grid").transform.GetChild(0).gameObject, "Name"));
			World.Click(A + "SearchBtn");
			Assert.True(World.TipShown(2731));

			World.Type(A + "Input", "Feiyan");
			World.Click(A + "SearchBtn");
			Assert.Equal("CG_SearchFriend_Ask {\"SearchType\":1,\"Name\":\"Feiyan\"}", World.Sent("CG_SearchFriend_Ask"));
			UnityEngine.GameObject found = null;
			Assert.True(World.RunUntil(() => (found = FoundRow(A + "ScrollView/Grid", "Feiyan")) != null, 5));
			World.Click(found, "AddBtn");
			Assert.Contains("200006", World.Sent("CG_AddFriend"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.FriendManager.IsFriend(200006), 5));
			World.Click(A + "BackBtn");
			Assert.True(World.RunUntil(() => World.Find(Page + "/FriendList/Grid/200006") != null, 5));
		}
		finally
		{
			World.Send("GC_DelFriend {\"Guid\":200006}");
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":" + level + ",\"ExpLeft\":0}");
			UIManager.CloseUI(UIInfo.FriendNewUI);
			World.RunUntil(() => !GameManager.gameManager.FriendManager.IsFriend(200006), 5);
		}
	}
}
