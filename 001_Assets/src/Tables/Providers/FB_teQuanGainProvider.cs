/*
 * Subclasses FBProvider with itself and FB_teQuanGain as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_teQuanGainProvider : FBProvider<FB_teQuanGainProvider, FB_teQuanGain>
	{
	}
}
