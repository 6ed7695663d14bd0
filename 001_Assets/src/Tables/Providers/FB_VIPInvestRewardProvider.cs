/*
 * Subclasses FBProvider with itself and FB_VIPInvestReward as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_VIPInvestRewardProvider : FBProvider<FB_VIPInvestRewardProvider, FB_VIPInvestReward>
	{
	}
}
