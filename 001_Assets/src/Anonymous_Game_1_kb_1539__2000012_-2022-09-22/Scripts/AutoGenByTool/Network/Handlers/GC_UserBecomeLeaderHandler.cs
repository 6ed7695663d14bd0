/*
 * Handles a member becoming leader. TeamManager shows the become-leader board from the message,
 * and a chat line naming that member is added only when their guid is found in the current team.
 */
using Shark;

internal class GC_UserBecomeLeaderHandler
{
	public static void Execute(object msg)
	{
		GC_UserBecomeLeader gc_UserBecomeLeader = msg as GC_UserBecomeLeader;
		if (gc_UserBecomeLeader == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		teamManager.ShowBecomeLeaderBoard(gc_UserBecomeLeader);
		TeamMemberUnit memberByGuid = teamManager.GetMemberByGuid(gc_UserBecomeLeader.UserGuid);
		if (memberByGuid != null)
		{
			ChatTool.AddTeamInfoChat(1079, new object[]
			{
				memberByGuid.Name,
				memberByGuid.CharGuid
			});
		}
	}
}
