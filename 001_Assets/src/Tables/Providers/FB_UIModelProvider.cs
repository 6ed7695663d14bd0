/*
 * Subclasses FBProvider with itself and FB_UIModel as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_UIModelProvider : FBProvider<FB_UIModelProvider, FB_UIModel>
	{
	}
}
