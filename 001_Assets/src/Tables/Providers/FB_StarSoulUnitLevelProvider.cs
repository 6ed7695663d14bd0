/*
 * Subclasses FBProvider with itself and FB_StarSoulUnitLevel as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StarSoulUnitLevelProvider : FBProvider<FB_StarSoulUnitLevelProvider, FB_StarSoulUnitLevel>
	{
	}
}
