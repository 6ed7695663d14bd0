/*
 * Rebuilds the world boss data from a full init message: the boss list, the TuTeng times, the
 * ShenShi TuTeng time and the ShenShi boss time list. Event_InitBossInfo and
 * Event_UpdateWorldBossDamage fire only after all of these are stored.
 */
using Games;
using System.Collections.Generic;

public class GC_InitWorldBossDataHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_InitWorldBossData gC_InitWorldBossData = msg as Shark.GC_InitWorldBossData;
		if (gC_InitWorldBossData == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WorldBossData.Init(gC_InitWorldBossData.List);
		GameManager.gameManager.PlayerDataPool.WorldBossData.SetTuTengTime(gC_InitWorldBossData.RefreshTime, gC_InitWorldBossData.LifeTime);
		GameManager.gameManager.PlayerDataPool.WorldBossData.SetShenShiTuTengTime(gC_InitWorldBossData.ShenShiTuTengTime);
		// Clearing before AddRange replaces the list, so entries from an earlier init are not kept
		// alongside the new ones.
		GameManager.gameManager.PlayerDataPool.WorldBossData.ShenShiBossTimeList.Clear();
		GameManager.gameManager.PlayerDataPool.WorldBossData.ShenShiBossTimeList.AddRange(gC_InitWorldBossData.ShenShiBossTime);
		CEventManager.Instance.FireEvent(EEventType.Event_InitBossInfo, null);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateWorldBossDamage, -1, null);
	}
}
