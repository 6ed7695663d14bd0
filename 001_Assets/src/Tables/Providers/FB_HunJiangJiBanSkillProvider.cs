/*
 * Holds FB_HunJiangJiBanSkill rows; Clear empties both collections.
 */
namespace Shark
{
	public class FB_HunJiangJiBanSkillProvider : FBProvider<FB_HunJiangJiBanSkillProvider, FB_HunJiangJiBanSkill>
	{
	}
}
