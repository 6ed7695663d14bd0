/*
 * When new runes arrive, replaces the whole rune bag with the reply's AllList, then announces the
 * new runes and refreshes red points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class GC_GetNewRuneHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_GetNewRune gcInfo = msg as Shark.GC_GetNewRune;
		if (gcInfo == null)
		{
			return;
		}
		// An empty List returns before the bag is touched, even if AllList holds runes.
		if (gcInfo.List.Count <= 0)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.RuneData.RuneDataBag.Clear();
		GameManager.gameManager.PlayerDataPool.RuneData.RuneDataBag.AddRange(gcInfo.AllList);
		// The tip and the chat line use the first new rune's Id with the total count. For example,
		// three new runes show the first one's Id with the count 3.
		int runeDataId = gcInfo.List[0].Id;
		if (!gcInfo.IsNoTip)
		{
			MessageTipManager.ShowItemTips(runeDataId, gcInfo.List.Count);
		}
		GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_PERSON_RUNE, runeDataId, gcInfo.List.Count, null);
		CEventManager.Instance.FireEvent(EEventType.Event_RuneUpdateRedPoint, null);
		GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
	}
}
