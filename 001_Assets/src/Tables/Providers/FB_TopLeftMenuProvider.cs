/*
 * Subclasses FBProvider with itself and FB_TopLeftMenu as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TopLeftMenuProvider : FBProvider<FB_TopLeftMenuProvider, FB_TopLeftMenu>
	{
	}
}
