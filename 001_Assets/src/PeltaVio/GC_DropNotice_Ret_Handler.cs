/*
 * Passes the top and common drop notice lists to Event_UpdateDropNoticeList listeners.
 */
using Games.GlobeDefine;
using Shark;

public class GC_DropNotice_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_DropNotice_Ret gC_DropNotice_Ret = msg as GC_DropNotice_Ret;
		if (gC_DropNotice_Ret != null)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateDropNoticeList, gC_DropNotice_Ret.TopList, gC_DropNotice_Ret.CommonList);
		}
	}
}
