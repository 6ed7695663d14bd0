/*
 * Subclasses FBProvider with itself and FB_TianCiHongFuBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TianCiHongFuBaseProvider : FBProvider<FB_TianCiHongFuBaseProvider, FB_TianCiHongFuBase>
	{
	}
}
