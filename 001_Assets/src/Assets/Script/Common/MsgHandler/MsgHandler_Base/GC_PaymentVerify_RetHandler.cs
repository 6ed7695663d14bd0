/*
 * Passes the Result, ProductId and OrderId of a payment verify reply to
 * BillingManager.RemovePaymentRecord.
 */
using Common;

namespace Shark
{
	public class GC_PaymentVerify_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_PaymentVerify_Ret tGC_PaymentVerify_Ret = msg as GC_PaymentVerify_Ret;
			if (tGC_PaymentVerify_Ret == null)
			{
				return;
			}
			Singleton<BillingManager>.Instance.RemovePaymentRecord(tGC_PaymentVerify_Ret.Result, tGC_PaymentVerify_Ret.ProductId, tGC_PaymentVerify_Ret.OrderId);
		}
	}
}
