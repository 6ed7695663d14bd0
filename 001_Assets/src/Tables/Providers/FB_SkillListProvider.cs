/*
 * All behaviour for FB_SkillList comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_SkillListProvider : FBProvider<FB_SkillListProvider, FB_SkillList>
	{
	}
}
