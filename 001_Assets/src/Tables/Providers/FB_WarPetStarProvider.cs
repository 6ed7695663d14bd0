/*
 * Subclasses FBProvider with itself and FB_WarPetStar as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetStarProvider : FBProvider<FB_WarPetStarProvider, FB_WarPetStar>
	{
	}
}
