/*
 * Subclasses FBProvider with itself and FB_WarPetSkillLimit as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetSkillLimitProvider : FBProvider<FB_WarPetSkillLimitProvider, FB_WarPetSkillLimit>
	{
	}
}
