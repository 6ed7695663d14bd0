/*
 * Subclasses FBProvider with itself and FB_XianYuZhiYiUnlockLevelUp as type arguments; adds
 * nothing.
 */
namespace Shark
{
	public class FB_XianYuZhiYiUnlockLevelUpProvider : FBProvider<FB_XianYuZhiYiUnlockLevelUpProvider, FB_XianYuZhiYiUnlockLevelUp>
	{
	}
}
