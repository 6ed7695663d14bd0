/*
 * Closes FBProvider over this class and FB_OppoReward; its body is empty.
 */
namespace Shark
{
	public class FB_OppoRewardProvider : FBProvider<FB_OppoRewardProvider, FB_OppoReward>
	{
	}
}
