/*
 * Subclasses FBProvider with itself and FB_WingExtraModelPoint as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WingExtraModelPointProvider : FBProvider<FB_WingExtraModelPointProvider, FB_WingExtraModelPoint>
	{
	}
}
