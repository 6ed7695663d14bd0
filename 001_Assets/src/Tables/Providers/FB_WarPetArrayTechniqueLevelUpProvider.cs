/*
 * Subclasses FBProvider with itself and FB_WarPetArrayTechniqueLevelUp as type arguments; adds
 * nothing.
 */
namespace Shark
{
	public class FB_WarPetArrayTechniqueLevelUpProvider : FBProvider<FB_WarPetArrayTechniqueLevelUpProvider, FB_WarPetArrayTechniqueLevelUp>
	{
	}
}
