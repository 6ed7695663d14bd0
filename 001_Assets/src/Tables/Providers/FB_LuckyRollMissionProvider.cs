/*
 * All behaviour for FB_LuckyRollMission comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_LuckyRollMissionProvider : FBProvider<FB_LuckyRollMissionProvider, FB_LuckyRollMission>
	{
	}
}
