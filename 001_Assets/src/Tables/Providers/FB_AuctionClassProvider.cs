/*
 * Keeps FB_AuctionClass rows in ListData, ordered as they were added.
 */
namespace Shark
{
	public class FB_AuctionClassProvider : FBProvider<FB_AuctionClassProvider, FB_AuctionClass>
	{
	}
}
