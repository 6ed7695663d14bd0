/*
 * Subclasses FBProvider with itself and FB_WarPetEquipStarLevelUp as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetEquipStarLevelUpProvider : FBProvider<FB_WarPetEquipStarLevelUpProvider, FB_WarPetEquipStarLevelUp>
	{
	}
}
