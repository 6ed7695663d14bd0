/*
 * All behaviour for FB_SYHZaDanPingGuoNumReward comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_SYHZaDanPingGuoNumRewardProvider : FBProvider<FB_SYHZaDanPingGuoNumRewardProvider, FB_SYHZaDanPingGuoNumReward>
	{
	}
}
