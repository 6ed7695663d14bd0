/*
 * Adds the treasure hunt data to TreasureActivityData and fires the red point and treasure
 * activity UI events. It then picks one panel event according to the reply's Action.
 */
using Games;
using System;

public class GC_TreasureHunt_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_TreasureHunt_Ret gC_TreasureHunt_Ret = msg as Shark.GC_TreasureHunt_Ret;
		if (gC_TreasureHunt_Ret == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.TreasureActivityData.AddData(gC_TreasureHunt_Ret.Data);
		CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureActivityUI, null);
		// Action values 1, 2 and 3 each fire one panel event, for the all-people, time-limited and
		// treasure hunter panels; any other value fires no panel event.
		switch (gC_TreasureHunt_Ret.Action)
		{
		case 1:
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateAllPeopleTreasurePanel, null);
			break;
		case 2:
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateTimeLimitedTreasurePanel, null);
			break;
		case 3:
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureHunterPanel, null);
			break;
		}
	}
}
