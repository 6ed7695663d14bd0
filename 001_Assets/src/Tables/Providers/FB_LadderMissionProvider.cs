/*
 * Closes FBProvider over this class and FB_LadderMission; it adds no members of its own.
 */
namespace Shark
{
	public class FB_LadderMissionProvider : FBProvider<FB_LadderMissionProvider, FB_LadderMission>
	{
	}
}
