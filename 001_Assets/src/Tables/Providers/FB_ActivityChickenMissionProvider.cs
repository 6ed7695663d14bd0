/*
 * Holds FB_ActivityChickenMission rows; a second row with one id replaces the first by id.
 */
namespace Shark
{
	public class FB_ActivityChickenMissionProvider : FBProvider<FB_ActivityChickenMissionProvider, FB_ActivityChickenMission>
	{
	}
}
