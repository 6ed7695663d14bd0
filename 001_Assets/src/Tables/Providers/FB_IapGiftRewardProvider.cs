/*
 * FB_IapGiftReward rows; long ids narrow to int for lookup.
 */
namespace Shark
{
	public class FB_IapGiftRewardProvider : FBProvider<FB_IapGiftRewardProvider, FB_IapGiftReward>
	{
	}
}
