/*
 * Closes FBProvider over this class and FB_LingGangSkillBase; its body is empty.
 */
namespace Shark
{
	public class FB_LingGangSkillBaseProvider : FBProvider<FB_LingGangSkillBaseProvider, FB_LingGangSkillBase>
	{
	}
}
