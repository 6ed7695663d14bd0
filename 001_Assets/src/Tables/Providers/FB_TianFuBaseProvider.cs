/*
 * Subclasses FBProvider with itself and FB_TianFuBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TianFuBaseProvider : FBProvider<FB_TianFuBaseProvider, FB_TianFuBase>
	{
	}
}
