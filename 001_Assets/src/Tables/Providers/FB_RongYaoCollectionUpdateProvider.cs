/*
 * Closes FBProvider over this class and FB_RongYaoCollectionUpdate; it adds no members of its own.
 */
namespace Shark
{
	public class FB_RongYaoCollectionUpdateProvider : FBProvider<FB_RongYaoCollectionUpdateProvider, FB_RongYaoCollectionUpdate>
	{
	}
}
