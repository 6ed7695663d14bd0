/*
 * All behaviour for FB_MissionUseItem comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_MissionUseItemProvider : FBProvider<FB_MissionUseItemProvider, FB_MissionUseItem>
	{
	}
}
