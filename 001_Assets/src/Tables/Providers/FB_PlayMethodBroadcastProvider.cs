/*
 * All behaviour for FB_PlayMethodBroadcast comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_PlayMethodBroadcastProvider : FBProvider<FB_PlayMethodBroadcastProvider, FB_PlayMethodBroadcast>
	{
	}
}
