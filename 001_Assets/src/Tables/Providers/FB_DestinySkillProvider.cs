/*
 * FB_DestinySkill store; Clear empties both collections before a reload.
 */
namespace Shark
{
	public class FB_DestinySkillProvider : FBProvider<FB_DestinySkillProvider, FB_DestinySkill>
	{
	}
}
