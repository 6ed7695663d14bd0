/*
 * Subclasses FBProvider with itself and FB_TreasureHuntMissions as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TreasureHuntMissionsProvider : FBProvider<FB_TreasureHuntMissionsProvider, FB_TreasureHuntMissions>
	{
	}
}
