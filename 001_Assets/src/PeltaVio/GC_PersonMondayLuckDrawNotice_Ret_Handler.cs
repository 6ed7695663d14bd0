/*
 * Sends the personal luck draw notice list to Event_UpdateMLDNoticeList, the same event the global
 * list uses.
 */
using Games.GlobeDefine;
using Shark;

public class GC_PersonMondayLuckDrawNotice_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_PersonMondayLuckDrawNotice_Ret gC_PersonMondayLuckDrawNotice_Ret = msg as GC_PersonMondayLuckDrawNotice_Ret;
		if (gC_PersonMondayLuckDrawNotice_Ret != null)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMLDNoticeList, gC_PersonMondayLuckDrawNotice_Ret.PersonList);
		}
	}
}
