/*
 * Stores FB_BottomRightMenu rows in id map and ordered ListData.
 */
namespace Shark
{
	public class FB_BottomRightMenuProvider : FBProvider<FB_BottomRightMenuProvider, FB_BottomRightMenu>
	{
	}
}
