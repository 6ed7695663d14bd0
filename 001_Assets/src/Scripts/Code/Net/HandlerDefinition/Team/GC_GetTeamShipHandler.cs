/*
 * Adds a newly obtained team ship to TeamShipData, fires Event_GetTeamShip, then shows tip 1061
 * with the ship's configured name.
 */
using UnityEngine;
using Shark;

internal class GC_GetTeamShipHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_GetTeamShip gC_GetTeamShip = msg as Shark.GC_GetTeamShip;
		if (gC_GetTeamShip == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.TeamShipData.AddData(gC_GetTeamShip.TeamShipData);
		CEventManager.Instance.FireEvent(EEventType.Event_GetTeamShip, null);
		
		Shark.FB_TeamShip dataById = FB_TeamShipProvider.Instance.GetDataById(gC_GetTeamShip.TeamShipData.TeamShipId);
		// A ship id missing from the FB_TeamShip table skips only the tip, because the data and
		// the event have already been applied.
		if (dataById != null)
		{
			MessageTipManager.ShowTips(1061, new object[]{ dataById.Name });
		}
	}
}
