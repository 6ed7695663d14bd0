using System.Linq;
using UnityEngine;
using Xunit;

// A team invitation (GC_TeamInvite from the server) puts the team event (3) in the HUD's event bar; its click opens the
// invite list (TipInvite, 166): the inviter's line; its yes sends CG_InviteJoinTeam_Ret and the server's team takes the
// role in (the team window opens).
[Collection("network")]
public class P5TeamInviteTests
{
	static EventItem TeamEvent()
	{
		return Object.FindObjectsOfType<EventItem>().FirstOrDefault(e => e.gameObject.activeInHierarchy && e.EventData != null && e.EventData.EventType == 3);
	}

	[Fact]
	public void AnInvitationFromTheEventBarIsAccepted()
	{
		World.Enter();
		try
		{
			World.Send("GC_TeamInvite {\"TeamId\":31,\"UserGuid\":100011,\"UserName\":\"Qingfeng\",\"Level\":60,\"MenPai\":10,\"Sex\":1,\"TeamTargetId\":0,\"MinLimit\":1,\"MaxLimit\":400}");
			Assert.True(World.RunUntil(() => TeamEvent() != null, 5));
			UICamera.Click(TeamEvent().gameObject);
			World.WaitUI(UIInfo.TipInvite);
			Assert.True(World.RunUntil(() => World.Find("TipInvite/ScrollView/Grid/Item(Clone)") != null || World.Find("TipInvite/ScrollView/Grid").transform.childCount > 0, 5));
			GameObject line = World.Find("TipInvite/ScrollView/Grid").transform.GetChild(0).gameObject;
			Assert.Equal("Qingfeng邀请你加入队伍", World.Label(line, "Display"));
			Assert.Equal("60", World.Label(line, "Level"));
			World.Click(line, "OkBtn");
			Assert.Contains("\"InviteResult\":true", World.Sent("CG_InviteJoinTeam_Ret"));
			World.WaitUI(UIInfo.TeamRootUI);
			Assert.Equal(100011, GameManager.gameManager.TeamManager.GuidTeamLeader);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipInvite);
			World.Send("GC_DismissTeam {}");
			UIManager.CloseUI(UIInfo.TeamRootUI);
			// the team window asked for the guild's members: the server's answer put the role in a guild
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}

	// the invitation sent again while the list is open: the list is made anew on the same lines, whose yes answers once
	[Fact]
	public void AnInvitationSentAgainWhileTheListIsOpenIsAnsweredOnce()
	{
		const string Invite = "GC_TeamInvite {\"TeamId\":31,\"UserGuid\":100011,\"UserName\":\"Qingfeng\",\"Level\":60,\"MenPai\":10,\"Sex\":1,\"TeamTargetId\":0,\"MinLimit\":1,\"MaxLimit\":400}";
		World.Enter();
		try
		{
			World.Send(Invite);
			Assert.True(World.RunUntil(() => TeamEvent() != null, 5));
			UICamera.Click(TeamEvent().gameObject);
			World.WaitUI(UIInfo.TipInvite);
			World.Send(Invite);
			Assert.True(World.RunUntil(() => World.Find("TipInvite/ScrollView/Grid").transform.childCount == 1, 5));
			World.Drain();
			World.Click(World.Find("TipInvite/ScrollView/Grid").transform.GetChild(0).gameObject, "OkBtn");
			Assert.Single(World.SentDuring(1), l => l.StartsWith("CG_InviteJoinTeam_Ret"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipInvite);
			World.Send("GC_DismissTeam {}");
			UIManager.CloseUI(UIInfo.TeamRootUI);
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}
}
