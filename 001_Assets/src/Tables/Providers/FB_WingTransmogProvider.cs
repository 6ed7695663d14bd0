/*
 * Subclasses FBProvider with itself and FB_WingTransmog as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WingTransmogProvider : FBProvider<FB_WingTransmogProvider, FB_WingTransmog>
	{
	}
}
