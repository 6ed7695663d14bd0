/*
 * Subclasses FBProvider with itself and FB_WuXingYuanLi as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WuXingYuanLiProvider : FBProvider<FB_WuXingYuanLiProvider, FB_WuXingYuanLi>
	{
	}
}
