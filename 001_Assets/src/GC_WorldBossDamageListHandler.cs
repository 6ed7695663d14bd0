/*
 * Stores the damage list for the given world boss id, then fires Event_UpdateWorldBossDamage with
 * that id so listeners can match the update to the stored list.
 */
using Games;

public class GC_WorldBossDamageListHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_WorldBossDamageList gC_WorldBossDamageList = msg as Shark.GC_WorldBossDamageList;
		if (gC_WorldBossDamageList == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WorldBossData.InitDamageList(gC_WorldBossDamageList.WorldBossId, gC_WorldBossDamageList.List);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateWorldBossDamage, gC_WorldBossDamageList.WorldBossId, null);
	}
}
