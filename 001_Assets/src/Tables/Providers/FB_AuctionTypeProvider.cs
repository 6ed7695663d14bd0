/*
 * Holds FB_AuctionType rows; RowType reports FB_AuctionType to the table loader.
 */
namespace Shark
{
	public class FB_AuctionTypeProvider : FBProvider<FB_AuctionTypeProvider, FB_AuctionType>
	{
	}
}
