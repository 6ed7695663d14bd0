/*
 * Subclasses FBProvider with itself and FB_XingYuReward as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingYuRewardProvider : FBProvider<FB_XingYuRewardProvider, FB_XingYuReward>
	{
	}
}
