/*
 * Forwards the DealRecord from an auction deal record reply to AuctionManager.OnGetDeadRecord;
 * other messages are ignored.
 */
using Common;

namespace Shark
{
	public class GC_AuctionDealRecord_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_AuctionDealRecord_Ret tGC_AuctionDealRecord_Ret = msg as GC_AuctionDealRecord_Ret;
			if (tGC_AuctionDealRecord_Ret == null)
			{
				return;
			}
			GameManager.gameManager.AuctionManager.OnGetDeadRecord(tGC_AuctionDealRecord_Ret.DealRecord);
		}
	}
}
