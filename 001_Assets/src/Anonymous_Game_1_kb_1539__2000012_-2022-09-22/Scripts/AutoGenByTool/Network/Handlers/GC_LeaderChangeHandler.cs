/*
 * Handles a leadership change. ChangeLeader applies the new leader guid and member list, and
 * GuidTeamLeader is then read back to choose the message. If the main player is now leader, a tip
 * and chat line say so. Otherwise the new leader's name and guid come from the member list, and
 * CheckTeamMessageType runs with BecomeLeader. Both paths end by refreshing the member info and
 * the shortcut.
 */
using System;
using Games.LogicObj;
using Shark;

internal class GC_LeaderChangeHandler
{
	public static void Execute(object msg)
	{
		GC_LeaderChange gc_LeaderChange = msg as GC_LeaderChange;
		if (gc_LeaderChange == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		teamManager.ChangeLeader(gc_LeaderChange.LeaderGuid, gc_LeaderChange.MemberList);
		// This comparison must come after ChangeLeader, which is what sets GuidTeamLeader to the
		// new value.
		if (mainPlayer.GUID == teamManager.GuidTeamLeader)
		{
			MessageTipManager.ShowTips(1023, Array.Empty<object>());
			ChatTool.AddTeamInfoChat(1022, new object[]
			{
				mainPlayer.BaseAttr.RoleName,
				mainPlayer.GUID
			});
		}
		else
		{
			TeamMemberUnit memberByGuid = teamManager.GetMemberByGuid(teamManager.GuidTeamLeader);
			string leaderName = "";
			long leaderGuid = -1L;
			// If the leader is not in the member list, the tip and chat line still appear, with an
			// empty name and guid -1.
			if (memberByGuid != null)
			{
				leaderName = memberByGuid.Name;
				leaderGuid = memberByGuid.CharGuid;
			}
			MessageTipManager.ShowTips(1022, new object[]
			{
				leaderName
			});
			ChatTool.AddTeamInfoChat(1022, new object[]
			{
				leaderName,
				leaderGuid
			});
			teamManager.CheckTeamMessageType(TeamManager.TeamMessageType.BecomeLeader);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamAllMembersInfo, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut, null);
	}
}
