/*
 * Copies ten auction timing and tax settings pushed by the server into AuctionManager fields, one
 * to one.
 */
using Common;

namespace Shark
{
	public class GC_SyncAuctionCheckTimeData_Handler
	{
		public static void Execute(object msg)
		{
			GC_SyncAuctionCheckTimeData tGC_SyncAuctionCheckTimeData = msg as GC_SyncAuctionCheckTimeData;
			if (tGC_SyncAuctionCheckTimeData == null)
			{
				return;
			}
			// Values are stored as received, with no range checks, and no event fires, so code
			// reading AuctionManager sees them only on its next read.
			GameManager.gameManager.AuctionManager.TaxRate = tGC_SyncAuctionCheckTimeData.TaxRate;
			GameManager.gameManager.AuctionManager.CommonItemSaveDay = tGC_SyncAuctionCheckTimeData.CommonItemSaveDay;
			GameManager.gameManager.AuctionManager.RareItemSaveDay = tGC_SyncAuctionCheckTimeData.RareItemSaveDay;
			GameManager.gameManager.AuctionManager.ItemNoticeTime = tGC_SyncAuctionCheckTimeData.ItemNoticeTime;
			GameManager.gameManager.AuctionManager.ItemReviewTime = tGC_SyncAuctionCheckTimeData.ItemReviewTime;
			GameManager.gameManager.AuctionManager.TIME_ITEMSAVE_CHECK = tGC_SyncAuctionCheckTimeData.TimeItemSaveCheck;
			GameManager.gameManager.AuctionManager.TIME_NOTICE_CHECK = tGC_SyncAuctionCheckTimeData.TimeNoticeCheck;
			GameManager.gameManager.AuctionManager.TIME_REVIEW_CHECK = tGC_SyncAuctionCheckTimeData.TimeReviewCheck;
			// The message field DealCdConItem feeds DealCdComItem.
			GameManager.gameManager.AuctionManager.DealCdComItem = tGC_SyncAuctionCheckTimeData.DealCdConItem;
			GameManager.gameManager.AuctionManager.DealCdRareItem = tGC_SyncAuctionCheckTimeData.DealCdRareItem;
		}
	}
}
