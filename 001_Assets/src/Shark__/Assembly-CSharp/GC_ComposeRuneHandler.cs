/*
 * Applies a rune compose result. An optional new rune goes into the bag with an item tip and a
 * personal chat line, the consumed runes are removed, and events refresh the views, with the
 * gained Exp sent through Event_RuneCompose.
 */
using UnityEngine;
using Shark;

public class GC_ComposeRuneHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_ComposeRune gcInfo = msg as Shark.GC_ComposeRune;
		if (gcInfo == null)
		{
			return;
		}
		RuneData runeData = GameManager.gameManager.PlayerDataPool.RuneData;
		if (gcInfo.RuneUnit != null)
		{
			runeData.RuneDataBag.Add(gcInfo.RuneUnit);
			MessageTipManager.ShowItemTips(gcInfo.RuneUnit.Id, 1);
			GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_PERSON_RUNE, gcInfo.RuneUnit.Id, 1, null);
		}
		runeData.RemoveRuneUnit(gcInfo.RemoveList);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateRuneExpAndSpar, null);
		CEventManager.Instance.FireEvent<int>(EEventType.Event_RuneCompose, (int)gcInfo.Exp, null);
	}
}
