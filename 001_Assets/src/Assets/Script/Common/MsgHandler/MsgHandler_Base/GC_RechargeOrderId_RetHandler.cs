/*
 * Stores the order id from a recharge order reply through BillingManager.SetOrderId.
 */
using Common;

namespace Shark
{
	public class GC_RechargeOrderId_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_RechargeOrderId_Ret tGC_RechargeOrderId_Ret = msg as GC_RechargeOrderId_Ret;
			if (tGC_RechargeOrderId_Ret == null)
			{
				return;
			}
			Singleton<BillingManager>.Instance.SetOrderId(tGC_RechargeOrderId_Ret.OrderId);
		}
	}
}
