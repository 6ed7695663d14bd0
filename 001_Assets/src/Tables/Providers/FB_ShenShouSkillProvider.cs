/*
 * Closes FBProvider over this class and FB_ShenShouSkill; its body is empty.
 */
namespace Shark
{
	public class FB_ShenShouSkillProvider : FBProvider<FB_ShenShouSkillProvider, FB_ShenShouSkill>
	{
	}
}
