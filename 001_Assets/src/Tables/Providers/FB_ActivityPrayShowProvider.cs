/*
 * Holds FB_ActivityPrayShow rows; no members beyond those inherited from FBProvider.
 */
namespace Shark
{
	public class FB_ActivityPrayShowProvider : FBProvider<FB_ActivityPrayShowProvider, FB_ActivityPrayShow>
	{
	}
}
