/*
 * Passes the order id from a billing callback reply to BillingManager.OnBillingCallbackRet; other
 * message types are ignored.
 */
using Common;

namespace Shark
{
	public class GC_BillingCallback_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_BillingCallback_Ret tGC_BillingCallback_Ret = msg as GC_BillingCallback_Ret;
			if (tGC_BillingCallback_Ret == null)
			{
				return;
			}
			Singleton<BillingManager>.Instance.OnBillingCallbackRet(tGC_BillingCallback_Ret.OrderId);
		}
	}
}
