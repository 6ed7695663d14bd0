/*
 * Subclasses FBProvider with itself and FB_WarPetLevelUp as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetLevelUpProvider : FBProvider<FB_WarPetLevelUpProvider, FB_WarPetLevelUp>
	{
	}
}
