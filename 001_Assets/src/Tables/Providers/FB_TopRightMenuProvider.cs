/*
 * Subclasses FBProvider with itself and FB_TopRightMenu as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TopRightMenuProvider : FBProvider<FB_TopRightMenuProvider, FB_TopRightMenu>
	{
	}
}
