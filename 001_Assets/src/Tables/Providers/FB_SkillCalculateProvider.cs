/*
 * An empty subclass naming FBProvider for FB_SkillCalculate, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SkillCalculateProvider : FBProvider<FB_SkillCalculateProvider, FB_SkillCalculate>
	{
	}
}
