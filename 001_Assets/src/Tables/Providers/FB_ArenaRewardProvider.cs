/*
 * Keeps FB_ArenaReward rows; GetDataById yields null for missing ids.
 */
namespace Shark
{
	public class FB_ArenaRewardProvider : FBProvider<FB_ArenaRewardProvider, FB_ArenaReward>
	{
	}
}
