/*
 * FB_ActivityShowLevel rows; an id never added yields null from GetDataById.
 */
namespace Shark
{
	public class FB_ActivityShowLevelProvider : FBProvider<FB_ActivityShowLevelProvider, FB_ActivityShowLevel>
	{
	}
}
