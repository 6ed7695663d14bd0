/*
 * Subclasses FBProvider with itself and FB_StarWishItem as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StarWishItemProvider : FBProvider<FB_StarWishItemProvider, FB_StarWishItem>
	{
	}
}
