/*
 * Subclasses FBProvider with itself and FB_XingHunZhuanJingBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_XingHunZhuanJingBaseProvider : FBProvider<FB_XingHunZhuanJingBaseProvider, FB_XingHunZhuanJingBase>
	{
	}
}
