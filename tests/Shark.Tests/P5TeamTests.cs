using Xunit;

// Team: the mission tracker's team tab on the HUD; its create button sends CG_BuildTeam_Ask and the server's team
// (GC_JoinTeam) shows its members in the tab; a member's buttons: add as a friend (below level 125: its tip), leave
// (CG_QuitTeam_Ask, the server's GC_QuitTeam brings the create button back); the server's refusals show their tips.
[Collection("network")]
public class P5TeamTests
{
	const string Tab = "UI_MainUI/Left/MissionShortUI/MissionAndTeam/Panel";
	const string Team = Tab + "/MainPanel/TeamRoot";

	[Fact]
	public void TheTeamTabsCreateButtonBuildsATeamAndShowsItsMembers()
	{
		World.Enter();
		try
		{
			World.Click(Tab + "/Btns/TeamBtn");
			World.Click(Team + "/CreateTeamPanel/CreateBtn");
			Assert.Equal("CG_BuildTeam_Ask {}", World.Sent("CG_BuildTeam_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Team + "/HaveTeamPanel/Members/1/Name") != null, 5));
			Assert.Equal("Lanxi", World.Label(Team + "/HaveTeamPanel/Members/0/Name"));
			Assert.Equal("Yunhe", World.Label(Team + "/HaveTeamPanel/Members/1/Name"));
			Assert.Equal("40" + StrDictionary.GetClientDictionaryString(1662039), World.Label(Team + "/HaveTeamPanel/Members/1/Level/DianFengLevel(Clone)/Level"));
			Assert.Null(World.Find(Team + "/HaveTeamPanel/Members/2"));
			Assert.Null(World.Find(Team + "/CreateTeamPanel"));

			// the other member: add as a friend needs level 125 (the role is 35)
			World.Click(Team + "/HaveTeamPanel/Members/1");
			World.Click(Team + "/HaveTeamPanel/ButtonPanel/ButtonList/AddFriendBtn");
			Assert.True(World.TipShown(1662219));
			// the main player: leave
			World.Click(Team + "/HaveTeamPanel/Members/0");
			World.Click(Team + "/HaveTeamPanel/ButtonPanel/ButtonList/QuitTeamBtn");
			Assert.Equal("CG_QuitTeam_Ask {\"UserGuid\":100001}", World.Sent("CG_QuitTeam_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Team + "/CreateTeamPanel/CreateBtn") != null, 5));
		}
		finally
		{
			World.Send("GC_DismissTeam {}");
			World.Click(Tab + "/Btns/MissionBtn");
			UIManager.CloseUI(UIInfo.TeamRootUI);
			// the team window asked for the guild's members: the server's answer put the role in a guild
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}

	// the team window the create button also opens (125), on its my-team page: the members; an empty seat's invite lists
	// the friends, inviting one sends CG_InviteJoinTeam_Ask and the server's new member (GC_AddTeamMember) takes the seat;
	// a member's add-friend below level 125 shows its tip; leaving (CG_QuitTeam_Ask) brings the create page back
	[Fact]
	public void TheTeamWindowListsTheMembersInvitesAFriendAndLeaves()
	{
		const string My = "TeamRootUI/MyTeam";
		World.Enter();
		try
		{
			World.Click(Tab + "/Btns/TeamBtn");
			World.Click(Team + "/CreateTeamPanel/CreateBtn");
			World.WaitUI(UIInfo.TeamRootUI);
			Assert.True(World.RunUntil(() => World.Find(My + "/Members/1/Name") != null, 5));
			Assert.Equal("Yunhe", World.Label(My + "/Members/1/Name"));
			Assert.Equal("Lanxi", World.Label(My + "/Members/0/Name"));
			Assert.Null(World.Find(My + "/Members/2/Name"));

			World.Click(My + "/Members/2/AddMember");
			Assert.Equal("Qingyue", World.Label(My + "/InvitePanel/ScrollView/Grid/0/Name"));
			World.Click(My + "/InvitePanel/ScrollView/Grid/0/InviteBtn");
			Assert.Equal("CG_InviteJoinTeam_Ask {\"InviteeGuid\":200001,\"InviteeName\":\"Qingyue\",\"InviteeTargetid\":-1}", World.Sent("CG_InviteJoinTeam_Ask"));
			Assert.True(World.RunUntil(() => World.Find(My + "/Members/2/Name") != null, 5));
			Assert.Equal("Qingyue", World.Label(My + "/Members/2/Name"));

			World.Click(My + "/Members/1");
			World.Click(My + "/ButtonContral/List/MakeFriendBtn");
			Assert.True(World.TipShown(1662219));

			World.Click(My + "/Members/0/Quit");
			Assert.Equal("CG_QuitTeam_Ask {\"UserGuid\":100001}", World.Sent("CG_QuitTeam_Ask"));
			Assert.True(World.RunUntil(() => World.Find(My + "/BuildTeamPanel/BuildBtn") != null, 5));
		}
		finally
		{
			World.Send("GC_DismissTeam {}");
			World.Click(Tab + "/Btns/MissionBtn");
			UIManager.CloseUI(UIInfo.TeamRootUI);
			// the team window asked for the guild's members: the server's answer put the role in a guild
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}

	// the team window's apply list (its third tab): the player who applied (GC_TeamApplicant); yes sends
	// CG_RequestJoinTeam_Ret and the server's new member joins (its tip)
	[Fact]
	public void TheApplyListTakesTheApplicantIn()
	{
		World.Enter();
		try
		{
			World.Click(Tab + "/Btns/TeamBtn");
			World.Click(Team + "/CreateTeamPanel/CreateBtn");
			World.WaitUI(UIInfo.TeamRootUI);
			Assert.True(World.RunUntil(() => World.Find("TeamRootUI/MyTeam/Members/1/Name") != null, 5));
			World.Find("TeamRootUI/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find("TeamRootUI/ApplyList/Applicants/0/Name") != null, 5));
			Assert.Equal("Mochou", World.Label("TeamRootUI/ApplyList/Applicants/0/Name"));

			World.Click("TeamRootUI/ApplyList/Applicants/0/AgreeBtn");
			Assert.Equal("CG_RequestJoinTeam_Ret {\"UserGuid\":200002}", World.Sent("CG_RequestJoinTeam_Ret"));
			Assert.True(World.TipShown(1005, "Mochou", Utils.GetLvlString(48, true)));
			Assert.True(World.RunUntil(() => GameManager.gameManager.TeamManager.GetMemberByGuid(200002) != null, 5));
		}
		finally
		{
			World.Send("GC_DismissTeam {}");
			World.Click(Tab + "/Btns/MissionBtn");
			UIManager.CloseUI(UIInfo.TeamRootUI);
			// the team window asked for the guild's members: the server's answer put the role in a guild
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}

	// the my-team page's auto-match (CG_ChangeTeamTarget_Ask): the server matches the team for 野外挂机 (FB_TeamPlatform 2,
	// WaitingTime 2 s); the leader wanting robots (NeedRobot, on) is offered one after that time (TeamRobotMemberUI, 310:
	// FB_RobotBase 1's role); its join sends CG_TeamJoinRobot and the server seats the robot
	[Fact]
	public void TheAutoMatchOffersARobotWhoJoinsTheTeam()
	{
		const string My = "TeamRootUI/MyTeam";
		World.Enter();
		try
		{
			World.Click(Tab + "/Btns/TeamBtn");
			World.Click(Team + "/CreateTeamPanel/CreateBtn");
			World.WaitUI(UIInfo.TeamRootUI);
			Assert.True(World.RunUntil(() => World.Find(My + "/HaveTeamPanel/AutoMatchBtn") != null, 5));
			World.Click(My + "/HaveTeamPanel/AutoMatchBtn");
			Assert.Equal("CG_ChangeTeamTarget_Ask {\"AutoMatch\":true}", World.Sent("CG_ChangeTeamTarget_Ask"));
			Assert.True(World.TipShown(1049));
			if (World.Find(My + "/NeedRobot/Tag") == null)
				World.Click(My + "/NeedRobot");
			World.WaitUI(UIInfo.TeamRobotMemberUI, 5);
			Assert.Equal("Xiaoqing", World.Label("OpenAddRobMember/Robot1/NameLabel"));
			Assert.Equal("38", World.Label("OpenAddRobMember/Robot1/LevelLabel"));
			World.Click("OpenAddRobMember/OkBtn");
			Assert.Contains("\"UserGuid\":1,", World.Sent("CG_TeamJoinRobot"));
			Assert.True(World.RunUntil(() => World.Find(My + "/Members/2/Name") != null, 5));
			Assert.Equal("Xiaoqing", World.Label(My + "/Members/2/Name"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TeamRobotMemberUI);
			World.Send("GC_DismissTeam {}");
			World.Click(Tab + "/Btns/MissionBtn");
			UIManager.CloseUI(UIInfo.TeamRootUI);
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}

	[Fact]
	public void TheServersRefusalShowsItsTip()
	{
		World.Enter();
		World.Send("GC_TeamResult {\"Result\":40}");
		Assert.True(World.TipShown(1001));
	}

	// the team window's platform page (its first tab; the window opens on it for a role without a team): the targets of
	// FB_TeamPlatform; a target asks for its teams (CG_RequestTeamPlatformData_Ask), an application goes out
	// (CG_RequestJoinTeam_Ask, its tip); the create button builds a team for the target; in a team: tip 1090
	[Fact]
	public void ThePlatformPageListsATargetsTeamsAndAppliesToOne()
	{
		const string P = "TeamRootUI/TeamPlatform/";
		World.Enter();
		try
		{
			World.Click(Tab + "/Btns/TeamBtn");
			World.Click(Tab + "/Btns/TeamBtn");
			World.WaitUI(UIInfo.TeamRootUI);
			Assert.True(World.RunUntil(() => World.Find(P + "Left/ScrollView/Table/2") != null, 5));
			Assert.Equal("野外挂机", World.Label(P + "Left/ScrollView/Table/2/Title"));
			World.Click(P + "Left/ScrollView/Table/1");
			Assert.Equal("经验副本", World.Label(P + "Left/ScrollView/Table/1/ChildList/101/Title"));
			World.Click(P + "Left/ScrollView/Table/2");
			string asked;
			do asked = World.Sent("CG_RequestTeamPlatformData_Ask"); while (asked.Contains("-1")); // the nearby teams asked on opening
			Assert.Equal("CG_RequestTeamPlatformData_Ask {\"TargetId\":2}", asked);
			Assert.True(World.RunUntil(() => World.Find(P + "Right/ScrollView/Grid/31") != null, 5));
			Assert.Equal("Qingfeng", World.Label(P + "Right/ScrollView/Grid/31/LeaderName"));
			Assert.Equal("Tianjian", World.Label(P + "Right/ScrollView/Grid/32/LeaderName"));
			Assert.Equal("30-100级", World.Label(P + "Right/ScrollView/Grid/31/TargetName"));
			World.Click(P + "Right/ScrollView/Grid/31/ApplyBtn");
			Assert.Equal("CG_RequestJoinTeam_Ask {\"TeamId\":31}", World.Sent("CG_RequestJoinTeam_Ask"));
			Assert.True(World.RunUntil(() => World.TipShown(1012, "Qingfeng"), 5));

			World.Click(P + "Bottom/CreateTeamBtn");
			Assert.Equal("CG_BuildTeam_Ask {\"TargetId\":2}", World.Sent("CG_BuildTeam_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.TeamManager.TeamId > 0, 5));
			World.Find("TeamRootUI/Tabs/Grid").transform.GetChild(0).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find(P + "Bottom/CreateTeamBtn") != null, 5));
			World.Click(P + "Bottom/CreateTeamBtn");
			Assert.True(World.TipShown(1090));
		}
		finally
		{
			World.Send("GC_DismissTeam {}");
			World.Click(Tab + "/Btns/MissionBtn");
			UIManager.CloseUI(UIInfo.TeamRootUI);
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}
}
