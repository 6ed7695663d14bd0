/*
 * FB_HuanJingSkill rows; Clear must run first or ListData gains duplicates.
 */
namespace Shark
{
	public class FB_HuanJingSkillProvider : FBProvider<FB_HuanJingSkillProvider, FB_HuanJingSkill>
	{
	}
}
