/*
 * Closes FBProvider over this class and FB_SkillEx; it adds no members of its own.
 */
namespace Shark
{
	public class FB_SkillExProvider : FBProvider<FB_SkillExProvider, FB_SkillEx>
	{
	}
}
