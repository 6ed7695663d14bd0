/*
 * Only a successful exchange fires the ingot refresh event; a failure does nothing and nothing is
 * stored.
 */
using System.Collections.Generic;
using Shark;

// 副本商店: 兑换结果
public class GC_CSShopExchange_RetHandler
{
	public static void Execute(object msg)
	{
		GC_CSShopExchange_Ret vMsg = msg as GC_CSShopExchange_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.IsSucceed)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateYuanBao);
		}
	}
}
