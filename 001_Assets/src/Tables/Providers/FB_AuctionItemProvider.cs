/*
 * FB_AuctionItem store; GetData returns the dictionary itself for direct reads.
 */
namespace Shark
{
	public class FB_AuctionItemProvider : FBProvider<FB_AuctionItemProvider, FB_AuctionItem>
	{
	}
}
