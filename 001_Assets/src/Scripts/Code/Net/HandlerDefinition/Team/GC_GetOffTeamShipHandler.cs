/*
 * Checks that the message is a get-off team ship message, then reads the game manager's team
 * manager.
 */
using Games;
using Shark;
using ILRuntime.Runtime.Intepreter;

internal class GC_GetOffTeamShipHandler
{
	public static void Execute(object msg)
	{
		if (msg is Shark.GC_GetOffTeamShip)
		{
			TeamManager teamManager = GameManager.gameManager.TeamManager;
		}
	}
}
