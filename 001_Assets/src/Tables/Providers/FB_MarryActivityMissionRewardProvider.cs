/*
 * An empty subclass naming FBProvider for FB_MarryActivityMissionReward, with itself as the first
 * type argument.
 */
namespace Shark
{
	public class FB_MarryActivityMissionRewardProvider : FBProvider<FB_MarryActivityMissionRewardProvider, FB_MarryActivityMissionReward>
	{
	}
}
