/*
 * Subclasses FBProvider with itself and FB_XianYuZhiYiBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XianYuZhiYiBaseProvider : FBProvider<FB_XianYuZhiYiBaseProvider, FB_XianYuZhiYiBase>
	{
	}
}
