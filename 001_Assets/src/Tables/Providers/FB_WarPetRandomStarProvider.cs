/*
 * Subclasses FBProvider with itself and FB_WarPetRandomStar as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetRandomStarProvider : FBProvider<FB_WarPetRandomStarProvider, FB_WarPetRandomStar>
	{
	}
}
