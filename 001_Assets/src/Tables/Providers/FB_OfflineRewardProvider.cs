/*
 * All behaviour for FB_OfflineReward comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_OfflineRewardProvider : FBProvider<FB_OfflineRewardProvider, FB_OfflineReward>
	{
	}
}
