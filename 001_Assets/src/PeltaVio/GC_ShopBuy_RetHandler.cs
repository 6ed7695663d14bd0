/*
 * Broadcasts a shop purchase reply as Event_ShopBuy with its result fields. It also passes the
 * success flag to Event_ShouHuChangePanleInit.
 */
using Games.GlobeDefine;
using Shark;

public class GC_ShopBuy_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ShopBuy_Ret gC_ShopBuy_Ret = msg as GC_ShopBuy_Ret;
		if (gC_ShopBuy_Ret != null)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_ShopBuy, gC_ShopBuy_Ret.Succ, gC_ShopBuy_Ret.shopBuyResult, gC_ShopBuy_Ret.shopItemid, gC_ShopBuy_Ret.shopItemLimitNum);
			CEventManager.Instance.FireEvent(EEventType.Event_ShouHuChangePanleInit, gC_ShopBuy_Ret.Succ);
		}
	}
}
