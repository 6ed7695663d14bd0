using Shark;

// A destiny patch of the natal chart unlocked: added to the chart's data, and the chart shows it.
public class GC_UnlockDestinyPatch_RetHandler
{
	public static void Execute(object msg)
	{
		GC_UnlockDestinyPatch vMsg = msg as GC_UnlockDestinyPatch;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.TheDestinyManager.AddNatalChatData(vMsg.DestinyLevelUpData);
		CEventManager.Instance.FireEvent(EEventType.Event_DestinyNatalUnLock);
	}
}
