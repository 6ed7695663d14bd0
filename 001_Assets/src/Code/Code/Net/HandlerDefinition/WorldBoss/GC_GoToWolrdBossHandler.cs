/*
 * Passes the boss id, scene instance and X/Z position from the message to the main player's
 * RequestGotoBoss, and does nothing while no main player exists.
 */
using Games;

public class GC_GoToWolrdBossHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_GoToWolrdBoss gC_GoToWolrdBoss = msg as Shark.GC_GoToWolrdBoss;
		if (gC_GoToWolrdBoss == null)
		{
			return;
		}
		Games.LogicObj.Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		if (mainPlayer != null)
		{
			mainPlayer.RequestGotoBoss(gC_GoToWolrdBoss.BossId, gC_GoToWolrdBoss.SceneInstId, gC_GoToWolrdBoss.PosX, gC_GoToWolrdBoss.PosZ);
		}
	}
}
