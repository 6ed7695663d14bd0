/*
 * Subclasses FBProvider with itself and FB_XingHunZhuanJingLevelUp as type arguments; adds
 * nothing.
 */
namespace Shark
{
	public class FB_XingHunZhuanJingLevelUpProvider : FBProvider<FB_XingHunZhuanJingLevelUpProvider, FB_XingHunZhuanJingLevelUp>
	{
	}
}
