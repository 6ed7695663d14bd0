/*
 * Subclasses FBProvider with itself and FB_baiwanjijie as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_baiwanjijieProvider : FBProvider<FB_baiwanjijieProvider, FB_baiwanjijie>
	{
	}
}
