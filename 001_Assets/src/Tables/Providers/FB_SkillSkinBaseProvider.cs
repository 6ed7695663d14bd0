/*
 * Closes FBProvider over this class and FB_SkillSkinBase; its body is empty.
 */
namespace Shark
{
	public class FB_SkillSkinBaseProvider : FBProvider<FB_SkillSkinBaseProvider, FB_SkillSkinBase>
	{
	}
}
