/*
 * Marks the chosen team ship through SetSelectedIndex, fires Event_SelectTeamShip, then shows tip
 * 1057 with the ship's configured name.
 */
using UnityEngine;
using Shark;

internal class GC_SelectTeamShip_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_SelectTeamShip_Ret gC_SelectTeamShip_Ret = msg as Shark.GC_SelectTeamShip_Ret;
		if (gC_SelectTeamShip_Ret == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.TeamShipData.SetSelectedIndex(gC_SelectTeamShip_Ret.TeamShipId);
		CEventManager.Instance.FireEvent(EEventType.Event_SelectTeamShip, null);
		
		Shark.FB_TeamShip dataById = FB_TeamShipProvider.Instance.GetDataById(gC_SelectTeamShip_Ret.TeamShipId);
		// No tip appears when the id has no FB_TeamShip entry, but the selection has already been
		// stored and announced.
		if (dataById != null)
		{
			MessageTipManager.ShowTips(1057, new object[]{ dataById.Name });
		}
	}
}
