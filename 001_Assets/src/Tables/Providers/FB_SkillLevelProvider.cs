/*
 * An empty subclass naming FBProvider for FB_SkillLevel, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_SkillLevelProvider : FBProvider<FB_SkillLevelProvider, FB_SkillLevel>
	{
	}
}
