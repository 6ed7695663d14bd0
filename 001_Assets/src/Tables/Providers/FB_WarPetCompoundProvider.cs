/*
 * Subclasses FBProvider with itself and FB_WarPetCompound as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetCompoundProvider : FBProvider<FB_WarPetCompoundProvider, FB_WarPetCompound>
	{
	}
}
