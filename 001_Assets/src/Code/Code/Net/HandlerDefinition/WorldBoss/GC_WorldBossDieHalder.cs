/*
 * Records a dead boss and its first-kill flag in world boss data. It then fires
 * Event_UpdateBossState and Event_BossInfoChanged with that boss's id, only after the data is
 * stored.
 */
using Games;

public class GC_WorldBossDieHalder
{
	public static void Execute(object msg)
	{
		Shark.GC_WorldBossDie gC_WorldBossDie = msg as Shark.GC_WorldBossDie;
		if (gC_WorldBossDie == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WorldBossData.AddNewDieBoss(gC_WorldBossDie.BossData, gC_WorldBossDie.IsFirstKill);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateBossState, gC_WorldBossDie.BossData.BossId, null);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_BossInfoChanged, gC_WorldBossDie.BossData.BossId, null);
	}
}
