/*
 * Passes the CaredItemGuids list from the reply to AuctionManager.OnGetCaredItemGuids; messages of
 * any other type are ignored.
 */
using Common;

namespace Shark
{
	public class GC_AuctionCaredItemGuidsHandler
	{
		public static void Execute(object msg)
		{
			GC_AuctionCaredItemGuids tGC_AuctionCaredItemGuids = msg as GC_AuctionCaredItemGuids;
			if (tGC_AuctionCaredItemGuids == null)
			{
				return;
			}
			GameManager.gameManager.AuctionManager.OnGetCaredItemGuids(tGC_AuctionCaredItemGuids.CaredItemGuids);
		}
	}
}
