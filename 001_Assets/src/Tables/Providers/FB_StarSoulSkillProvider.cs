/*
 * Subclasses FBProvider with itself and FB_StarSoulSkill as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StarSoulSkillProvider : FBProvider<FB_StarSoulSkillProvider, FB_StarSoulSkill>
	{
	}
}
