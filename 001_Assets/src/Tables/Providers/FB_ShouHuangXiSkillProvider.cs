/*
 * Closes FBProvider over this class and FB_ShouHuangXiSkill; it adds no members of its own.
 */
namespace Shark
{
	public class FB_ShouHuangXiSkillProvider : FBProvider<FB_ShouHuangXiSkillProvider, FB_ShouHuangXiSkill>
	{
	}
}
