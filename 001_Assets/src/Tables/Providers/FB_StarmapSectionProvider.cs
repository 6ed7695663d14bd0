/*
 * Subclasses FBProvider with itself and FB_StarmapSection as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StarmapSectionProvider : FBProvider<FB_StarmapSectionProvider, FB_StarmapSection>
	{
	}
}
