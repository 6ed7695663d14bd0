/*
 * All behaviour for FB_SYHXianYuMission comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_SYHXianYuMissionProvider : FBProvider<FB_SYHXianYuMissionProvider, FB_SYHXianYuMission>
	{
	}
}
