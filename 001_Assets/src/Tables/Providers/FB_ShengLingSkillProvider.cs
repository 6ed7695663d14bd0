/*
 * An empty subclass naming FBProvider for FB_ShengLingSkill, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_ShengLingSkillProvider : FBProvider<FB_ShengLingSkillProvider, FB_ShengLingSkill>
	{
	}
}
