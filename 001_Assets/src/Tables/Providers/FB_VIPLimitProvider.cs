/*
 * Subclasses FBProvider with itself and FB_VIPLimit as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_VIPLimitProvider : FBProvider<FB_VIPLimitProvider, FB_VIPLimit>
	{
	}
}
