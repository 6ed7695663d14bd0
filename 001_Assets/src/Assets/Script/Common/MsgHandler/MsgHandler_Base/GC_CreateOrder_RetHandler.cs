/*
 * On an order creation reply, calls BillingManager.BillingCallBack with the returned order id and
 * fixed extra arguments.
 */
using Common;

namespace Shark
{
	public class GC_CreateOrder_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_CreateOrder_Ret tGC_CreateOrder_Ret = msg as GC_CreateOrder_Ret;
			if (tGC_CreateOrder_Ret == null)
			{
				return;
			}
			Singleton<BillingManager>.Instance.BillingCallBack(tGC_CreateOrder_Ret.OrderId, 0, "");
		}
	}
}
