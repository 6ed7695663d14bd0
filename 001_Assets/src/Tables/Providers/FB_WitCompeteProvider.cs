/*
 * Subclasses FBProvider with itself and FB_WitCompete as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WitCompeteProvider : FBProvider<FB_WitCompeteProvider, FB_WitCompete>
	{
	}
}
