/*
 * Subclasses FBProvider with itself and FB_XingHunLevelUp as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingHunLevelUpProvider : FBProvider<FB_XingHunLevelUpProvider, FB_XingHunLevelUp>
	{
	}
}
