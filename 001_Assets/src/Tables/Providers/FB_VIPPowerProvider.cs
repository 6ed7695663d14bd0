/*
 * Subclasses FBProvider with itself and FB_VIPPower as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_VIPPowerProvider : FBProvider<FB_VIPPowerProvider, FB_VIPPower>
	{
	}
}
