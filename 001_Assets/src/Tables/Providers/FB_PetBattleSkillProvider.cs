/*
 * All behaviour for FB_PetBattleSkill comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_PetBattleSkillProvider : FBProvider<FB_PetBattleSkillProvider, FB_PetBattleSkill>
	{
	}
}
