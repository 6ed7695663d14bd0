/*
 * Removes the special rune of the reply's type from RuneData, then announces that type through
 * Event_SpecialRuneChange.
 */
using System;
using UnityEngine;

public class GC_DemountSpecialRune_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_DemountSpecialRune_Ret gcInfo = msg as Shark.GC_DemountSpecialRune_Ret;
		if (gcInfo == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RuneData.DemountSpecial((int)gcInfo.Type);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_SpecialRuneChange, (int)gcInfo.Type, null);
	}
}
