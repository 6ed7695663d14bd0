/*
 * FB_BlackCardSignInReward rows; Clear before reloading prevents ListData from doubling.
 */
namespace Shark
{
	public class FB_BlackCardSignInRewardProvider : FBProvider<FB_BlackCardSignInRewardProvider, FB_BlackCardSignInReward>
	{
	}
}
