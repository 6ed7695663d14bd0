/*
 * Sets the level of the rune at Index and plays sound 23004. It then fires the level-up, red-point
 * and exp/spar events before rerunning the up-and-red-point check.
 */
using System;
using UnityEngine;

public class GC_LevelUpRune_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_LevelUpRune_Ret gcInfo = msg as Shark.GC_LevelUpRune_Ret;
		if (gcInfo == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RuneData.SetRuneUnitLevel((int)gcInfo.Index, (int)gcInfo.Level);
		GameManager.gameManager.SoundManager.PlaySoundEffect(23004, 1f);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_RuneLevelUp, (int)gcInfo.Index, null);
		CEventManager.Instance.FireEvent(EEventType.Event_RuneUpdateRedPoint, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateRuneExpAndSpar, null);
		GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
	}
}
