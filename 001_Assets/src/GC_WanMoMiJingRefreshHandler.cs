/*
 * Refreshes one WanMoMiJing boss in world boss data by scene and boss id, then fires
 * Event_WorldBossRefresh with the scene id, the event shared with the other refresh handlers.
 */
using Games;

public class GC_WanMoMiJingRefreshHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_WanMoMiJingRefresh gC_WanMoMiJingRefresh = msg as Shark.GC_WanMoMiJingRefresh;
		if (gC_WanMoMiJingRefresh == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WorldBossData.RefreshWanMoMiJingBoss(gC_WanMoMiJingRefresh.SceneId, gC_WanMoMiJingRefresh.BossId);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_WorldBossRefresh, gC_WanMoMiJingRefresh.SceneId, null);
	}
}
