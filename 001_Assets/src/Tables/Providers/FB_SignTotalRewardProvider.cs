/*
 * All behaviour for FB_SignTotalReward comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_SignTotalRewardProvider : FBProvider<FB_SignTotalRewardProvider, FB_SignTotalReward>
	{
	}
}
