/*
 * Subclasses FBProvider with itself and FB_WarPetEquip as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetEquipProvider : FBProvider<FB_WarPetEquipProvider, FB_WarPetEquip>
	{
	}
}
