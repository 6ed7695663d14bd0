/*
 * Shows tip 1042 with the name of the team member whose guid the message carries. It stops
 * silently when the team manager is missing or the guid is not in the current team.
 */
using Games;
using Shark;

internal class GC_MemberUrgeTeamLeaderHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_MemberUrgeTeamLeader gC_MemberUrgeTeamLeader = msg as Shark.GC_MemberUrgeTeamLeader;
		if (gC_MemberUrgeTeamLeader == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		TeamMemberUnit memberByGuid = teamManager.GetMemberByGuid(gC_MemberUrgeTeamLeader.MemberGuid);
		if (memberByGuid == null)
		{
			return;
		}
		MessageTipManager.ShowTips(1042, new object[]{ memberByGuid.Name });
	}
}
