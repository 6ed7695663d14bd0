/*
 * Subclasses FBProvider with itself and FB_StarWishRewardShow as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_StarWishRewardShowProvider : FBProvider<FB_StarWishRewardShowProvider, FB_StarWishRewardShow>
	{
	}
}
