/*
 * Subclasses FBProvider with itself and FB_baiwanjijie2 as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_baiwanjijie2Provider : FBProvider<FB_baiwanjijie2Provider, FB_baiwanjijie2>
	{
	}
}
