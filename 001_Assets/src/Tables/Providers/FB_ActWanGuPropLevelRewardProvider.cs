/*
 * Keeps FB_ActWanGuPropLevelReward rows; duplicate ids appear twice in ListData, once by id.
 */
namespace Shark
{
	public class FB_ActWanGuPropLevelRewardProvider : FBProvider<FB_ActWanGuPropLevelRewardProvider, FB_ActWanGuPropLevelReward>
	{
	}
}
