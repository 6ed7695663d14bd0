/*
 * Removes the decomposed runes from RuneData and announces them through Event_RuneDecompose with
 * true, where the Jie upgrade handler passes false. It then refreshes red points, the exp/spar
 * display and the up-and-red-point check.
 */
using UnityEngine;

public class GC_DecomposeRune_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_DecomposeRune_Ret gcInfo = msg as Shark.GC_DecomposeRune_Ret;
		if (gcInfo == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RuneData.RemoveRuneUnit(gcInfo.RuneList);
		CEventManager.Instance.FireEvent<System.Collections.Generic.List<long>, bool>(EEventType.Event_RuneDecompose, gcInfo.RuneList, true, null);
		CEventManager.Instance.FireEvent(EEventType.Event_RuneUpdateRedPoint, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateRuneExpAndSpar, null);
		GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
	}
}
