/*
 * Closes FBProvider over this class and FB_MarryActivityMission; it adds no members of its own.
 */
namespace Shark
{
	public class FB_MarryActivityMissionProvider : FBProvider<FB_MarryActivityMissionProvider, FB_MarryActivityMission>
	{
	}
}
