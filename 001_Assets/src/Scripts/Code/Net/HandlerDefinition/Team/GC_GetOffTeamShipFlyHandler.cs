/*
 * When another player in the scene gets off a team ship while flying, this rebuilds that player's
 * wing model and puts them into fly idle at the message's X/Y/Z position.
 */
using Games;
using UnityEngine;

internal class GC_GetOffTeamShipFlyHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_GetOffTeamShipFly gC_GetOffTeamShipFly = msg as Shark.GC_GetOffTeamShipFly;
		if (gC_GetOffTeamShipFly == null)
		{
			return;
		}
		Games.LogicObj.Obj_OtherPlayer obj_OtherPlayer = ObjManager.Instance.FindObjCharacterInScene(gC_GetOffTeamShipFly.ObjId) as Games.LogicObj.Obj_OtherPlayer;
		if (obj_OtherPlayer == null)
		{
			return;
		}
		bool isFlying = gC_GetOffTeamShipFly.Flying;
		// A false Flying flag does nothing, and no model or state changes.
		if (isFlying)
		{
			obj_OtherPlayer.InitWingModel();
			obj_OtherPlayer.GoToFlyIdle(new Vector3(gC_GetOffTeamShipFly.PosX, gC_GetOffTeamShipFly.PosY, gC_GetOffTeamShipFly.PosZ), Vector3.zero, Vector3.zero, 0f, -1, false);
		}
	}
}
