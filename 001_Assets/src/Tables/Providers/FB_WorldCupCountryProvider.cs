/*
 * Subclasses FBProvider with itself and FB_WorldCupCountry as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WorldCupCountryProvider : FBProvider<FB_WorldCupCountryProvider, FB_WorldCupCountry>
	{
	}
}
