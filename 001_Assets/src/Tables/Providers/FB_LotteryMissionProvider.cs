/*
 * Closes FBProvider over this class and FB_LotteryMission; it adds no members of its own.
 */
namespace Shark
{
	public class FB_LotteryMissionProvider : FBProvider<FB_LotteryMissionProvider, FB_LotteryMission>
	{
	}
}
