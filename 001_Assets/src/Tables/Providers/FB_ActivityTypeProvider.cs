/*
 * Keeps FB_ActivityType rows; Clear resets both collections to empty.
 */
namespace Shark
{
	public class FB_ActivityTypeProvider : FBProvider<FB_ActivityTypeProvider, FB_ActivityType>
	{
	}
}
