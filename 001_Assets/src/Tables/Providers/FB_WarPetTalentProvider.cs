/*
 * Subclasses FBProvider with itself and FB_WarPetTalent as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetTalentProvider : FBProvider<FB_WarPetTalentProvider, FB_WarPetTalent>
	{
	}
}
