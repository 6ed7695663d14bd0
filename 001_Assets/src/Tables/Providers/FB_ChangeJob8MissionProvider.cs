/*
 * FB_ChangeJob8Mission rows; Clear leaves both collections empty for reloading.
 */
namespace Shark
{
	public class FB_ChangeJob8MissionProvider : FBProvider<FB_ChangeJob8MissionProvider, FB_ChangeJob8Mission>
	{
	}
}
