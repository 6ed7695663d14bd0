namespace Shark
{
	// SMDAuctionItem.State: 0 在售, then the states below (PlayerData.AuctionUIControl keeps the state of the item a tip opens on).
	public partial class SMDAuctionItem
	{
		public const int STATE_BUY = 1;			// 已被购买
		public const int STATE_MAKE_OK = 2;		// 打造完成
		public const int STATE_SALE_OUT = 3;	// 已售出
	}
}
