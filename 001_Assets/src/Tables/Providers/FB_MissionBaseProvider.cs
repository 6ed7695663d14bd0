/*
 * All behaviour for FB_MissionBase comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_MissionBaseProvider : FBProvider<FB_MissionBaseProvider, FB_MissionBase>
	{
	}
}
