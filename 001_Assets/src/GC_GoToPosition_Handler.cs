/*
 * Forwards the scene id, scene instance and X/Z position from the message to the main player's
 * RequestGoToPosition, and skips the call while no main player exists.
 */
using Games;

public class GC_GoToPosition_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_GoToPosition gC_GoToPosition = msg as Shark.GC_GoToPosition;
		if (gC_GoToPosition == null)
		{
			return;
		}
		Games.LogicObj.Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			mainPlayer.RequestGoToPosition(gC_GoToPosition.SceneId, gC_GoToPosition.SceneInstId, gC_GoToPosition.PosX, gC_GoToPosition.PosZ);
		}
	}
}
