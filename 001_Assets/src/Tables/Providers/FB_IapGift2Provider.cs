/*
 * Holds FB_IapGift2 rows; a later row for an id replaces the earlier.
 */
namespace Shark
{
	public class FB_IapGift2Provider : FBProvider<FB_IapGift2Provider, FB_IapGift2>
	{
	}
}
