/*
 * Forwards the AuctionList from a cared-items reply to AuctionManager.OnGetCaredItems; other
 * message types are ignored.
 */
using Common;

namespace Shark
{
	public class GC_GetAuctionCaredItems_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_GetAuctionCaredItems_Ret tGC_GetAuctionCaredItems_Ret = msg as GC_GetAuctionCaredItems_Ret;
			if (tGC_GetAuctionCaredItems_Ret == null)
			{
				return;
			}
			GameManager.gameManager.AuctionManager.OnGetCaredItems(tGC_GetAuctionCaredItems_Ret.AuctionList);
		}
	}
}
