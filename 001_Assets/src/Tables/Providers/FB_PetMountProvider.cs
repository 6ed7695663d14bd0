/*
 * Closes FBProvider over this class and FB_PetMount; it adds no members of its own.
 */
namespace Shark
{
	public class FB_PetMountProvider : FBProvider<FB_PetMountProvider, FB_PetMount>
	{
	}
}
