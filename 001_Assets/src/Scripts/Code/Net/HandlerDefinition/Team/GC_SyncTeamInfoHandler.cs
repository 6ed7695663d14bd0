/*
 * Replaces the local team state with a full sync. The team manager is cleaned up first, then its
 * match settings and ship fields are set, the team and applicant list are rebuilt, and finally the
 * main player's binds are updated.
 */
using Games;
using Shark;

internal class GC_SyncTeamInfoHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_SyncTeamInfo gC_SyncTeamInfo = msg as Shark.GC_SyncTeamInfo;
		if (gC_SyncTeamInfo == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		// CleanUp runs before any field is assigned, so the values set below come only from this
		// message.
		teamManager.CleanUp();
		teamManager.AutoMatchTargetId = gC_SyncTeamInfo.TargetId;
		teamManager.MinLimit = gC_SyncTeamInfo.MinLimit;
		teamManager.MaxLimit = gC_SyncTeamInfo.MaxLimit;
		teamManager.AutoMatch = gC_SyncTeamInfo.IsAutoMatch;
		teamManager.TeamShipId = gC_SyncTeamInfo.TeamShipId;
		teamManager.InTeamShip = gC_SyncTeamInfo.IsInTeamShip;
		teamManager.OnJoinTeam(gC_SyncTeamInfo.TeamId, gC_SyncTeamInfo.TeamLeader, gC_SyncTeamInfo.TeamMemberList);
		teamManager.AddApplicant(gC_SyncTeamInfo.ApplicantList);
		teamManager.UpdateApplicantList();
		// Only the bind update needs the main player; all team data above is applied even when it
		// is missing.
		Games.LogicObj.Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		mainPlayer.UpdateAllBind();
	}
}
