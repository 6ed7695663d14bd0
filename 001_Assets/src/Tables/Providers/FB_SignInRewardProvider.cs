/*
 * An empty subclass naming FBProvider for FB_SignInReward, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_SignInRewardProvider : FBProvider<FB_SignInRewardProvider, FB_SignInReward>
	{
	}
}
