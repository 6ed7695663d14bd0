/*
 * FB_CardJiBanActivateReward table; every member is inherited from FBProvider.
 */
namespace Shark
{
	public class FB_CardJiBanActivateRewardProvider : FBProvider<FB_CardJiBanActivateRewardProvider, FB_CardJiBanActivateReward>
	{
	}
}
