/*
 * Subclasses FBProvider with itself and FB_XianYuZhiYiLevelUp as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XianYuZhiYiLevelUpProvider : FBProvider<FB_XianYuZhiYiLevelUpProvider, FB_XianYuZhiYiLevelUp>
	{
	}
}
