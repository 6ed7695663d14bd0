/*
 * All behaviour for FB_RongYaoCollectionAwake comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_RongYaoCollectionAwakeProvider : FBProvider<FB_RongYaoCollectionAwakeProvider, FB_RongYaoCollectionAwake>
	{
	}
}
