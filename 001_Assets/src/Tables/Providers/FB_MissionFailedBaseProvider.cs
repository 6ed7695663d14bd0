/*
 * All behaviour for FB_MissionFailedBase comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_MissionFailedBaseProvider : FBProvider<FB_MissionFailedBaseProvider, FB_MissionFailedBase>
	{
	}
}
