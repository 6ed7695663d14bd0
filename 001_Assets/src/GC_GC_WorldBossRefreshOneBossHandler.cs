/*
 * Refreshes a single boss through RefreshWorldBossOneBoss with the scene and boss id, then fires
 * Event_WorldBossRefresh with only the scene id, the same event the scene refresh handlers fire.
 */
using Games;

public class GC_GC_WorldBossRefreshOneBossHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_WorldBossRefreshOneBoss gC_WorldBossRefreshOneBoss = msg as Shark.GC_WorldBossRefreshOneBoss;
		if (gC_WorldBossRefreshOneBoss == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WorldBossData.RefreshWorldBossOneBoss(gC_WorldBossRefreshOneBoss.SceneId, gC_WorldBossRefreshOneBoss.BossId);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_WorldBossRefresh, gC_WorldBossRefreshOneBoss.SceneId, null);
	}
}
