/*
 * Sets IsFlying on another player found by object id in the scene; unknown ids, or objects that
 * are not Obj_OtherPlayer, are ignored.
 */
using Games;

internal class GC_TeamShipFlyHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_TeamShipFly gC_TeamShipFly = msg as Shark.GC_TeamShipFly;
		if (gC_TeamShipFly == null)
		{
			return;
		}
		Games.LogicObj.Obj_OtherPlayer obj_OtherPlayer = ObjManager.Instance.FindObjCharacterInScene(gC_TeamShipFly.ObjId) as Games.LogicObj.Obj_OtherPlayer;
		if (obj_OtherPlayer != null)
		{
			obj_OtherPlayer.IsFlying = gC_TeamShipFly.Flying;
		}
	}
}
