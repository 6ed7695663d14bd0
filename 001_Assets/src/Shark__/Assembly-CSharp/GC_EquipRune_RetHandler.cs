/*
 * Puts the rune with the reply's guid at its position in RuneData, fires Event_RuneEquip with that
 * position, then refreshes the rune and global red points.
 */
using System;
using UnityEngine;

public class GC_EquipRune_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_EquipRune_Ret gcInfo = msg as Shark.GC_EquipRune_Ret;
		if (gcInfo == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RuneData.EquipRuneUnit(gcInfo.Guid, (int)gcInfo.Pos);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_RuneEquip, (int)gcInfo.Pos, null);
		CEventManager.Instance.FireEvent(EEventType.Event_RuneUpdateRedPoint, null);
		GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
	}
}
