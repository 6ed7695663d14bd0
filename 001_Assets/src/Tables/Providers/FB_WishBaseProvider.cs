/*
 * Subclasses FBProvider with itself and FB_WishBase as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WishBaseProvider : FBProvider<FB_WishBaseProvider, FB_WishBase>
	{
	}
}
