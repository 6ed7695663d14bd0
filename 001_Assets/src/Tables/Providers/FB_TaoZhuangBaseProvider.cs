/*
 * Subclasses FBProvider with itself and FB_TaoZhuangBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TaoZhuangBaseProvider : FBProvider<FB_TaoZhuangBaseProvider, FB_TaoZhuangBase>
	{
	}
}
