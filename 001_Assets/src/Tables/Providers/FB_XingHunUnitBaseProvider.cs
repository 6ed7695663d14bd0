/*
 * Subclasses FBProvider with itself and FB_XingHunUnitBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingHunUnitBaseProvider : FBProvider<FB_XingHunUnitBaseProvider, FB_XingHunUnitBase>
	{
	}
}
