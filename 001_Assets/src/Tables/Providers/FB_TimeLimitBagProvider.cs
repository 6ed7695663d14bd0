/*
 * Subclasses FBProvider with itself and FB_TimeLimitBag as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TimeLimitBagProvider : FBProvider<FB_TimeLimitBagProvider, FB_TimeLimitBag>
	{
	}
}
