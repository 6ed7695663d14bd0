/*
 * Passes the world drop notice top and common lists to Event_UpdateDropNoticeList, the same event
 * the regular drop notice handler fires.
 */
using Games.GlobeDefine;
using Shark;

public class GC_WorldDropNotice_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_WorldDropNotice_Ret gC_WorldDropNotice_Ret = msg as GC_WorldDropNotice_Ret;
		if (gC_WorldDropNotice_Ret != null)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateDropNoticeList, gC_WorldDropNotice_Ret.TopList, gC_WorldDropNotice_Ret.CommonList);
		}
	}
}
