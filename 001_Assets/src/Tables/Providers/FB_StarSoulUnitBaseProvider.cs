/*
 * Subclasses FBProvider with itself and FB_StarSoulUnitBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StarSoulUnitBaseProvider : FBProvider<FB_StarSoulUnitBaseProvider, FB_StarSoulUnitBase>
	{
	}
}
