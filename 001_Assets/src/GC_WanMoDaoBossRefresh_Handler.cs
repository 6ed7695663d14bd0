/*
 * Applies a WanMoDao boss refresh to world boss data. The boss list is always applied, while the
 * TuTeng times and the two ShenShi lists change only when the message carries them. No event is
 * fired here.
 */
using Shark;
using Games;
using System.Collections.Generic;

public class GC_WanMoDaoBossRefresh_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_WanMoDaoBossRefresh gC_WanMoDaoBossRefresh = msg as Shark.GC_WanMoDaoBossRefresh;
		if (gC_WanMoDaoBossRefresh == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.WorldBossData.RefreshWanMoDaoBoss(gC_WanMoDaoBossRefresh.BossDataList);
		// Both times must be marked specified; if either one is absent, the stored TuTeng times
		// stay as they were.
		if (gC_WanMoDaoBossRefresh.RefreshTimeSpecified && gC_WanMoDaoBossRefresh.LifeTimeSpecified)
		{
			GameManager.gameManager.PlayerDataPool.WorldBossData.SetTuTengTime(gC_WanMoDaoBossRefresh.RefreshTime, gC_WanMoDaoBossRefresh.LifeTime);
		}
		// An empty ShenShiBossTime list leaves the stored list untouched instead of clearing it,
		// and each element is cast to int as it is copied.
		if (gC_WanMoDaoBossRefresh.ShenShiBossTime.Count > 0)
		{
			GameManager.gameManager.PlayerDataPool.WorldBossData.ShenShiBossTimeList.Clear();
			for (int i = 0; i < gC_WanMoDaoBossRefresh.ShenShiBossTime.Count; i++)
			{
				GameManager.gameManager.PlayerDataPool.WorldBossData.ShenShiBossTimeList.Add((int)gC_WanMoDaoBossRefresh.ShenShiBossTime[i]);
			}
		}
		// As above, an empty ShenShiTuTengTime list keeps the stored values, and a non-empty one
		// replaces them completely.
		if (gC_WanMoDaoBossRefresh.ShenShiTuTengTime.Count > 0)
		{
			GameManager.gameManager.PlayerDataPool.WorldBossData.ShenShiTuTengTimeList.Clear();
			GameManager.gameManager.PlayerDataPool.WorldBossData.ShenShiTuTengTimeList.AddRange(gC_WanMoDaoBossRefresh.ShenShiTuTengTime);
		}
	}
}
