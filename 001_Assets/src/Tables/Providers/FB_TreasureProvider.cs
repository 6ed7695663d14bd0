/*
 * Subclasses FBProvider with itself and FB_Treasure as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TreasureProvider : FBProvider<FB_TreasureProvider, FB_Treasure>
	{
	}
}
