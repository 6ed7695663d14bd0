/*
 * Handles an auction purchase result by clearing the cached buy item, then passing the result code
 * to AuctionManager.OnAfterBuy.
 */
using Common;

namespace Shark
{
	public class GC_AfterBuy_Handler
	{
		public static void Execute(object msg)
		{
			GC_AfterBuy tGC_AfterBuy = msg as GC_AfterBuy;
			if (tGC_AfterBuy == null)
			{
				return;
			}
			GameManager.gameManager.AuctionManager.CachaBuyItem = null;
			GameManager.gameManager.AuctionManager.OnAfterBuy(tGC_AfterBuy.Result);
		}
	}
}
