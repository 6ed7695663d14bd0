/*
 * Sets the rune at Index to the new Jie and removes the consumed runes, announcing them through
 * Event_RuneDecompose with false. It then plays sound 23005, fires Event_RuneLevelUp for that
 * index and reruns the red-point checks.
 */
using System;
using UnityEngine;

public class GC_JieUpRune_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_JieUpRune_Ret gcInfo = msg as Shark.GC_JieUpRune_Ret;
		if (gcInfo == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RuneData.SetRuneUnitJie((int)gcInfo.Index, (int)gcInfo.Jie);
		GameManager.gameManager.PlayerDataPool.RuneData.RemoveRuneUnit(gcInfo.DelRuneList);
		CEventManager.Instance.FireEvent<System.Collections.Generic.List<long>, bool>(EEventType.Event_RuneDecompose, gcInfo.DelRuneList, false, null);
		CEventManager.Instance.FireEvent(EEventType.Event_RuneUpdateRedPoint, null);
		GameManager.gameManager.SoundManager.PlaySoundEffect(23005, 1f);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_RuneLevelUp, (int)gcInfo.Index, null);
		GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
	}
}
