/// <summary>
/// Stores the offered team ship id on the team manager before calling ShowJoinTeamShip with the
/// message, so TeamShipId is already set when that call runs.
/// </summary>
internal class GC_AskBoardTeamShipHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_AskBoardTeamShip gC_AskBoardTeamShip = msg as Shark.GC_AskBoardTeamShip;
		if (gC_AskBoardTeamShip == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		teamManager.TeamShipId = gC_AskBoardTeamShip.TeamShipId;
		teamManager.ShowJoinTeamShip(gC_AskBoardTeamShip);
	}
}
