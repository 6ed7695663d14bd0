/*
 * All behaviour for FB_MondayLuckDrawMissions comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_MondayLuckDrawMissionsProvider : FBProvider<FB_MondayLuckDrawMissionsProvider, FB_MondayLuckDrawMissions>
	{
	}
}
