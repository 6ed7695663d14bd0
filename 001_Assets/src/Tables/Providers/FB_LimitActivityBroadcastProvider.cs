/*
 * All behaviour for FB_LimitActivityBroadcast comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_LimitActivityBroadcastProvider : FBProvider<FB_LimitActivityBroadcastProvider, FB_LimitActivityBroadcast>
	{
	}
}
