/*
 * Passes the scene id to RefreshWorldBoss in world boss data, then fires Event_WorldBossRefresh
 * with the same scene id after the data has changed.
 */
using Games;

public class GC_WorldBossRefreshHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_WorldBossRefresh gC_WorldBossRefresh = msg as Shark.GC_WorldBossRefresh;
		if (gC_WorldBossRefresh == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WorldBossData.RefreshWorldBoss(gC_WorldBossRefresh.SceneId);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_WorldBossRefresh, gC_WorldBossRefresh.SceneId, null);
	}
}
