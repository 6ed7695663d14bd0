/*
 * Subclasses FBProvider with itself and FB_XingHunTeZhiPassiveSkill as type arguments; adds
 * nothing.
 */
namespace Shark
{
	public class FB_XingHunTeZhiPassiveSkillProvider : FBProvider<FB_XingHunTeZhiPassiveSkillProvider, FB_XingHunTeZhiPassiveSkill>
	{
	}
}
