/*
 * Holds FB_CopySceneTowerSkill rows; all members inherited from FBProvider.
 */
namespace Shark
{
	public class FB_CopySceneTowerSkillProvider : FBProvider<FB_CopySceneTowerSkillProvider, FB_CopySceneTowerSkill>
	{
	}
}
