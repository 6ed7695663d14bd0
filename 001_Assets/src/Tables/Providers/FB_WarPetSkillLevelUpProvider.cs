/*
 * Subclasses FBProvider with itself and FB_WarPetSkillLevelUp as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetSkillLevelUpProvider : FBProvider<FB_WarPetSkillLevelUpProvider, FB_WarPetSkillLevelUp>
	{
	}
}
