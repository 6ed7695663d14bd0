/*
 * All behaviour for FB_RevivePrice comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_RevivePriceProvider : FBProvider<FB_RevivePriceProvider, FB_RevivePrice>
	{
	}
}
