/*
 * Subclasses FBProvider with itself and FB_UISpecialHide as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_UISpecialHideProvider : FBProvider<FB_UISpecialHideProvider, FB_UISpecialHide>
	{
	}
}
