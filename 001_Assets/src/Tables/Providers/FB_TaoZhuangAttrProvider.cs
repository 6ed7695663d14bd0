/*
 * Subclasses FBProvider with itself and FB_TaoZhuangAttr as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TaoZhuangAttrProvider : FBProvider<FB_TaoZhuangAttrProvider, FB_TaoZhuangAttr>
	{
	}
}
