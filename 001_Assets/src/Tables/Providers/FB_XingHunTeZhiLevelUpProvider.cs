/*
 * Subclasses FBProvider with itself and FB_XingHunTeZhiLevelUp as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingHunTeZhiLevelUpProvider : FBProvider<FB_XingHunTeZhiLevelUpProvider, FB_XingHunTeZhiLevelUp>
	{
	}
}
