/*
 * Forwards the AuctionList and Price from an item price reply to
 * AuctionManager.OnNewGetItemRecommendPrice, which receives both in one call.
 */
using Common;

namespace Shark
{
	public class GC_GetAuctionItemPrice_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_GetAuctionItemPrice_Ret tGC_GetAuctionItemPrice_Ret = msg as GC_GetAuctionItemPrice_Ret;
			if (tGC_GetAuctionItemPrice_Ret == null)
			{
				return;
			}
			GameManager.gameManager.AuctionManager.OnNewGetItemRecommendPrice(tGC_GetAuctionItemPrice_Ret.AuctionList, tGC_GetAuctionItemPrice_Ret.Price);
		}
	}
}
