/*
 * Subclasses FBProvider with itself and FB_WarPetBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetBaseProvider : FBProvider<FB_WarPetBaseProvider, FB_WarPetBase>
	{
	}
}
