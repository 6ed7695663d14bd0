/*
 * Subclasses FBProvider with itself and FB_TeamPlatform as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TeamPlatformProvider : FBProvider<FB_TeamPlatformProvider, FB_TeamPlatform>
	{
	}
}
