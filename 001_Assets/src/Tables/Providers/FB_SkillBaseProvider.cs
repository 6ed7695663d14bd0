/*
 * Closes FBProvider over this class and FB_SkillBase; its body is empty.
 */
namespace Shark
{
	public class FB_SkillBaseProvider : FBProvider<FB_SkillBaseProvider, FB_SkillBase>
	{
	}
}
