/*
 * Sends the global luck draw notice list to Event_UpdateMLDNoticeList, the same event the personal
 * list uses.
 */
using Games.GlobeDefine;
using Shark;

public class GC_MondayLuckDrawNotice_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_MondayLuckDrawNotice_Ret gC_MondayLuckDrawNotice_Ret = msg as GC_MondayLuckDrawNotice_Ret;
		if (gC_MondayLuckDrawNotice_Ret != null)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMLDNoticeList, gC_MondayLuckDrawNotice_Ret.GlobalList);
		}
	}
}
