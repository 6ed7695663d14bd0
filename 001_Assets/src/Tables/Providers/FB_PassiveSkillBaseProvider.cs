/*
 * An empty subclass naming FBProvider for FB_PassiveSkillBase, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_PassiveSkillBaseProvider : FBProvider<FB_PassiveSkillBaseProvider, FB_PassiveSkillBase>
	{
	}
}
