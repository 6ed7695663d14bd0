/*
 * Forwards Rank in one event when present; a null Rank is dropped, and nothing is stored.
 */
using System.Collections.Generic;
using Shark;

// 开服卡牌排行: 排行数据
public class GC_GetCardRankHandler
{
	public static void Execute(object msg)
	{
		GC_GetCardRank vMsg = msg as GC_GetCardRank;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Rank == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardRankData, vMsg.Rank);
	}
}
