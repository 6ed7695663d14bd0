/*
 * Holds FB_EternalTreasureReward rows; Clear empties both collections.
 */
namespace Shark
{
	public class FB_EternalTreasureRewardProvider : FBProvider<FB_EternalTreasureRewardProvider, FB_EternalTreasureReward>
	{
	}
}
