/*
 * Subclasses FBProvider with itself and FB_UIInfo as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_UIInfoProvider : FBProvider<FB_UIInfoProvider, FB_UIInfo>
	{
	}
}
