/*
 * Subclasses FBProvider with itself and FB_fwqlist as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_fwqlistProvider : FBProvider<FB_fwqlistProvider, FB_fwqlist>
	{
	}
}
