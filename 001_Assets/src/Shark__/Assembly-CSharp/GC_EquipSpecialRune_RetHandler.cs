/*
 * Puts the rune with the given guid into the special slot of the given type, then fires
 * Event_SpecialRuneChange for that type.
 */
using System;
using UnityEngine;

public class GC_EquipSpecialRune_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_EquipSpecialRune_Ret gcInfo = msg as Shark.GC_EquipSpecialRune_Ret;
		if (gcInfo == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RuneData.EquipSpecialRune(gcInfo.Guid, (int)gcInfo.Type);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_SpecialRuneChange, (int)gcInfo.Type, null);
	}
}
