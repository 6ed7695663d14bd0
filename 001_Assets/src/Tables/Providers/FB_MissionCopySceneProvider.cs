/*
 * All behaviour for FB_MissionCopyScene comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_MissionCopySceneProvider : FBProvider<FB_MissionCopySceneProvider, FB_MissionCopyScene>
	{
	}
}
