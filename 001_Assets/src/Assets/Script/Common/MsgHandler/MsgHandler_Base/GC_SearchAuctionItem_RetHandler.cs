/*
 * Forwards one page of auction search results, with CurrentPage and TotalPage, to
 * AuctionManager.OnGetSearchItems.
 */
using Common;

namespace Shark
{
	public class GC_SearchAuctionItem_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_SearchAuctionItem_Ret tGC_SearchAuctionItem_Ret = msg as GC_SearchAuctionItem_Ret;
			if (tGC_SearchAuctionItem_Ret == null)
			{
				return;
			}
			GameManager.gameManager.AuctionManager.OnGetSearchItems(tGC_SearchAuctionItem_Ret.AuctionList, tGC_SearchAuctionItem_Ret.CurrentPage, tGC_SearchAuctionItem_Ret.TotalPage);
		}
	}
}
