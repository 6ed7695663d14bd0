/*
 * Forwards the shop refresh result code to Event_ShopRefresh listeners.
 */
using Games.GlobeDefine;
using Shark;

public class GC_ShopRefresh_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ShopRefresh_Ret gC_ShopRefresh_Ret = msg as GC_ShopRefresh_Ret;
		if (gC_ShopRefresh_Ret != null)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_ShopRefresh, gC_ShopRefresh_Ret.Result);
		}
	}
}
