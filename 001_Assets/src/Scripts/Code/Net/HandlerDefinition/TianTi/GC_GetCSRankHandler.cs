/*
 * Forwards CS rank data to Event_GetCSRank listeners. Inside scenes 1901 to 1910, it also records
 * the total damage and fires the damage update event.
 */
using System.Collections.Generic;
using Shark;
using Games;

internal class GC_GetCSRankHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_GetCSRank gC_GetCSRank = msg as Shark.GC_GetCSRank;
		if (gC_GetCSRank == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<List<Shark.SMDRankUnit>>(EEventType.Event_GetCSRank, gC_GetCSRank.RankData, null);
		// The range is inclusive: scene 1905 stores RankData[0].LongParam1 and fires the update,
		// while 1911 does neither. An empty list stores 0.
		if (GameManager.gameManager.RunningScene >= 1901 && GameManager.gameManager.RunningScene <= 1910)
		{
			GameManager.gameManager.PlayerDataPool.XingYuCopySceneTotalDamage = gC_GetCSRank.RankData.Count > 0 ? gC_GetCSRank.RankData[0].LongParam1 : 0;
			CEventManager.Instance.FireEvent(EEventType.Event_XingYuCopySceneUpdateDamage, null);
		}
	}
}
