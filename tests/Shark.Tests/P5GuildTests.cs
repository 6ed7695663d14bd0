using Xunit;

// Guild: the bottom-right menu's guild item, for a role in no guild, opens the guild list (98) with the server's
// guilds (CG_GetAllGuildData); its create button opens the create window (99), whose create sends CG_CreateGuild
// and the server's new guild closes it with its tip; an empty search shows its tip.
[Collection("network")]
public class P5GuildTests
{
	const string GuildItem = "UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Guild/Close/Open/Btn";

	static void OpenGuildList()
	{
		if (World.Find(GuildItem) == null)
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		}
		World.Click(GuildItem);
		World.WaitUI(UIInfo.GuildListPanel);
	}

	[Fact]
	public void TheMenusGuildItemListsTheServersGuildsAndCreatesOne()
	{
		World.Enter();
		try
		{
			OpenGuildList();
			Assert.Equal("CG_GetAllGuildData {}", World.Sent("CG_GetAllGuildData"));
			Assert.True(World.RunUntil(() => World.Find("GuildListPanel/GridList/ScrollView/Grid/5002/Name") != null, 5));
			Assert.Equal("青云阁", World.Label("GuildListPanel/GridList/ScrollView/Grid/5001/Name"));
			Assert.Equal("38/50", World.Label("GuildListPanel/GridList/ScrollView/Grid/5001/MemberCount"));
			Assert.Equal("天剑门", World.Label("GuildListPanel/GridList/ScrollView/Grid/5002/Name"));
			// the first guild is selected: its declaration
			Assert.Equal("青云之上，共赴山河。", World.Label("GuildListPanel/Desc/Label"));

			World.Click("GuildListPanel/Btns/CreateGuildBtn");
			World.WaitUI(UIInfo.CreatGuildPanel);
			World.RunFrames(2);
			World.Type("CreatGuildPanel/NameInput", "沙城盟");
			World.Click("CreatGuildPanel/CreateBtn");
			Assert.Equal("CG_CreateGuild {\"GuildName\":\"沙城盟\",\"GuildDesc\":\"" + StrDictionary.GetClientDictionaryString(520007) + "\"}", World.Sent("CG_CreateGuild"));
			Assert.True(World.TipShown(3230));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.CreatGuildPanel) == null, 5));
			Assert.Equal(5003L, GameManager.gameManager.PlayerDataPool.GuildId);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CreatGuildPanel);
			UIManager.CloseUI(UIInfo.GuildListPanel);
			UIManager.CloseUI(UIInfo.GuildMain);
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}

	// the guild main window (100) the new guild opens: its member tab (sub-panel 1502) asks for the members
	// (CG_GetAllGuildMembersData) and lists the server's; an empty search shows its tip; the chief's dissolve, confirmed,
	// sends CG_DisbandGuild and the server's answer shows its tip; a member clicked opens the member tip (105)
	[Fact]
	public void TheGuildWindowsMemberTabListsTheMembersAndDisbands()
	{
		const string Page = "GuildMain/MainPanel/GuildMemberPanel";
		World.Enter();
		try
		{
			OpenGuildList();
			World.Click("GuildListPanel/Btns/CreateGuildBtn");
			World.WaitUI(UIInfo.CreatGuildPanel);
			World.RunFrames(2);
			World.Type("CreatGuildPanel/NameInput", "沙城盟");
			World.Click("CreatGuildPanel/CreateBtn");
			World.WaitUI(UIInfo.GuildMain);
			// the window asks for the guild's data on opening; the member tab asks again
			Assert.Contains("CG_GetAllGuildMembersData {\"GuildId\":5003,\"Stage\":2}", World.SentDuring(0.3));
			World.Find("GuildMain/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			Assert.Equal("CG_GetAllGuildMembersData {\"GuildId\":5003}", World.Sent("CG_GetAllGuildMembersData"));
			Assert.True(World.RunUntil(() => World.Find(Page + "/MemberList/ScrollView/Grid/100011") != null, 5));
			Assert.Equal("[FFEAC5]Lanxi", World.Label(Page + "/MemberList/ScrollView/Grid/100001/LeftNames/Name"));
			Assert.Equal("[818181]Yunhe", World.Label(Page + "/MemberList/ScrollView/Grid/100009/LeftNames/Name"));
			Assert.DoesNotContain(World.Find(Page).GetComponentsInChildren<UILabel>(), l => l.text.Contains("#{"));

			World.Click(Page + "/Search/SearchBtn");
			Assert.True(World.TipShown(3213));

			// a member clicked: the member tip (105); the chief appoints Qingfeng 副帮主 (CG_ChangePositionGuild), and the
			// offline Yunhe's chat button shows tip 2716
			World.Click(Page + "/MemberList/ScrollView/Grid/100011");
			World.WaitUI(UIInfo.GuildMemberPop);
			Assert.Equal("80", World.Label("GuildMemberPop/Info/Level"));
			Assert.Equal("在线", World.Label("GuildMemberPop/Info/State"));
			World.Click("GuildMemberPop/BG/Scroll View/Grid/AppointBtn");
			Assert.Equal("副帮主", World.Label("GuildMemberPop/BG/AppointScrollView/Grid/2/Label"));
			World.Click("GuildMemberPop/BG/AppointScrollView/Grid/2");
			Assert.Equal("CG_ChangePositionGuild {\"GuildId\":5003,\"GuildPosition\":2,\"UpPlayerId\":100011,\"DownPlayerId\":0}", World.Sent("CG_ChangePositionGuild"));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.GuildMemberPop) == null, 5));
			Assert.Equal(2, GameManager.gameManager.GuildManager.GetPositionInGuild(100011));
			Assert.True(World.TipShown(3200));
			Assert.Equal("[FBFFFF]副帮主", World.Label(Page + "/MemberList/ScrollView/Grid/100011/LeftNames/Position"));
			World.Click(Page + "/MemberList/ScrollView/Grid/100009");
			World.WaitUI(UIInfo.GuildMemberPop);
			Assert.Equal("离线", World.Label("GuildMemberPop/Info/State"));
			World.Click("GuildMemberPop/BG/Scroll View/Grid/ChatBtn");
			Assert.True(World.TipShown(2716));
			UIManager.CloseUI(UIInfo.GuildMemberPop);

			World.Click(Page + "/DissolveBtn");
			World.Click("MessageBox/OKBtn");
			Assert.Equal("CG_DisbandGuild {\"GuildId\":5003}", World.Sent("CG_DisbandGuild"));
			Assert.True(World.TipShown(2003179));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuildMemberPop);
			UIManager.CloseUI(UIInfo.CreatGuildPanel);
			UIManager.CloseUI(UIInfo.GuildListPanel);
			UIManager.CloseUI(UIInfo.GuildMain);
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}

	[Fact]
	public void AnEmptySearchShowsItsTipAndANameListsTheGuildsFound()
	{
		const string Room = "UI_MainUI/Left/ChatRoomUI/ChatRoom";
		World.Enter();
		World.Click("UI_MainUI/BottomLeft/ChatUI/InputBtn");
		try
		{
			// the chat room's guild channel, for a role in no guild: its join button opens the guild list
			World.Click(Room + "/Btns/GuildBtn");
			World.Click(Room + "/Talk/Panel/NoGuild/EnterBtn");
			World.WaitUI(UIInfo.GuildListPanel);
			World.Click("GuildListPanel/Search/SearchBtn");
			Assert.True(World.TipShown(3213));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_SearchGuild"));

			World.Type("GuildListPanel/Search/Input", "天剑门");
			World.Click("GuildListPanel/Search/SearchBtn");
			Assert.Equal("CG_SearchGuild {\"SearchString\":\"天剑门\",\"SearchType\":2}", World.Sent("CG_SearchGuild"));
			Assert.True(World.RunUntil(() => World.Find("GuildListPanel/GridList/ScrollView/Grid/5001") == null, 5));
			Assert.Equal("天剑门", World.Label("GuildListPanel/GridList/ScrollView/Grid/5002/Name"));
			Assert.NotNull(World.Find("GuildListPanel/Search/BackBtn"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuildListPanel);
			World.Click(Room + "/Btns/WorldBtn");
			World.Click(Room + "/CloseBtn");
		}
	}

	// joining: the guild picked in the list, ApplyGuildBtn sends CG_ApplyPlayerGuild: the server's answer (sent, the chief
	// decides) shows tip 3269; a full guild (明月楼 30/30): tip 3206, nothing sent.
	[Fact]
	public void AnApplicationGoesToTheGuildPickedAndAFullGuildShowsItsTip()
	{
		World.Enter();
		try
		{
			OpenGuildList();
			Assert.True(World.RunUntil(() => World.Find("GuildListPanel/GridList/ScrollView/Grid/5004/Name") != null, 5));
			World.Click("GuildListPanel/GridList/ScrollView/Grid/5001");
			World.Click("GuildListPanel/Btns/ApplyGuildBtn");
			Assert.Equal("CG_ApplyPlayerGuild {\"GuildId\":5001}", World.Sent("CG_ApplyPlayerGuild"));
			Assert.True(World.TipShown(3269));
			World.Click("GuildListPanel/GridList/ScrollView/Grid/5004");
			World.Click("GuildListPanel/Btns/ApplyGuildBtn");
			Assert.True(World.TipShown(3206));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_ApplyPlayerGuild"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuildListPanel);
		}
	}

	// a shorter list from the server (a guild gone) redraws with its own count: the rows past it hide
	[Fact]
	public void AShorterGuildListHidesTheRowsPastIt()
	{
		const string Grid = "GuildListPanel/GridList/ScrollView/Grid/";
		World.Enter();
		try
		{
			OpenGuildList();
			Assert.True(World.RunUntil(() => World.Find(Grid + "5004/Name") != null, 5));
			World.Send("GC_GetAllGuildData_Ret {\"Result\":0,\"GuildData\":[{\"Guid\":5001,\"Name\":\"青云阁\",\"Level\":5,\"MemberCount\":38,\"MaxMemberCount\":50,\"ChiefGuid\":100011,\"ChiefName\":\"Qingfeng\"}]}");
			Assert.True(World.RunUntil(() => World.Find(Grid + "5002") == null && World.Find(Grid + "5004") == null, 5));
			Assert.Equal("青云阁", World.Label(Grid + "5001/Name"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuildListPanel);
		}
	}

	// a search whose answer holds a guild the list doesn't know (5099) lists the guilds it knows
	[Fact]
	public void ASearchAnswerWithAnUnknownGuildListsTheKnownOnes()
	{
		const string Grid = "GuildListPanel/GridList/ScrollView/Grid";
		World.Enter();
		try
		{
			OpenGuildList();
			Assert.True(World.RunUntil(() => World.Find(Grid + "/5004/Name") != null, 5));
			World.Type("GuildListPanel/Search/Input", "天剑门");
			World.Click("GuildListPanel/Search/SearchBtn");
			World.Sent("CG_SearchGuild");
			World.Send("GC_SearchGuild_Ret {\"Result\":0,\"GuildId\":[5002,5099]}");
			Assert.True(World.RunUntil(() => World.Find(Grid + "/5001") == null, 5));
			Assert.Equal("天剑门", World.Label(Grid + "/5002/Name"));
			UnityEngine.Transform grid = World.Find(Grid).transform;
			Assert.Equal(1, System.Linq.Enumerable.Count(System.Linq.Enumerable.Range(0, grid.childCount), i => grid.GetChild(i).gameObject.activeSelf));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuildListPanel);
		}
	}
}
