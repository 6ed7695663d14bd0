/*
 * Subclasses FBProvider with itself and FB_WarPetSkill as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetSkillProvider : FBProvider<FB_WarPetSkillProvider, FB_WarPetSkill>
	{
	}
}
