/*
 * An empty subclass naming FBProvider for FB_MissionSectionReward, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_MissionSectionRewardProvider : FBProvider<FB_MissionSectionRewardProvider, FB_MissionSectionReward>
	{
	}
}
