/*
 * An empty subclass naming FBProvider for FB_RechargeNew, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_RechargeNewProvider : FBProvider<FB_RechargeNewProvider, FB_RechargeNew>
	{
	}
}
