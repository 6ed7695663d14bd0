/*
 * Forwards the player's auction stall list, together with its ReviewCount, from the reply to
 * AuctionManager.OnGetUserStall.
 */
using Common;

namespace Shark
{
	public class GC_AuctionStall_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_AuctionStall_Ret tGC_AuctionStall_Ret = msg as GC_AuctionStall_Ret;
			if (tGC_AuctionStall_Ret == null)
			{
				return;
			}
			GameManager.gameManager.AuctionManager.OnGetUserStall(tGC_AuctionStall_Ret.AuctionList, tGC_AuctionStall_Ret.ReviewCount);
		}
	}
}
