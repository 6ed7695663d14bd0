/*
 * All behaviour for FB_SkillDemonstration comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_SkillDemonstrationProvider : FBProvider<FB_SkillDemonstrationProvider, FB_SkillDemonstration>
	{
	}
}
