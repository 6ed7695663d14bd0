/*
 * All behaviour for FB_SYHCangBaoMission comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_SYHCangBaoMissionProvider : FBProvider<FB_SYHCangBaoMissionProvider, FB_SYHCangBaoMission>
	{
	}
}
