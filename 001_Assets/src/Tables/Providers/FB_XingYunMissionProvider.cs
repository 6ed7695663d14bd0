/*
 * Subclasses FBProvider with itself and FB_XingYunMission as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingYunMissionProvider : FBProvider<FB_XingYunMissionProvider, FB_XingYunMission>
	{
	}
}
