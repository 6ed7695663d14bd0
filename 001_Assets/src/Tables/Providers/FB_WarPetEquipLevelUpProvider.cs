/*
 * Subclasses FBProvider with itself and FB_WarPetEquipLevelUp as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetEquipLevelUpProvider : FBProvider<FB_WarPetEquipLevelUpProvider, FB_WarPetEquipLevelUp>
	{
	}
}
