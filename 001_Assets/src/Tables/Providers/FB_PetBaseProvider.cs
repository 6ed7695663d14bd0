/*
 * An empty subclass naming FBProvider for FB_PetBase, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_PetBaseProvider : FBProvider<FB_PetBaseProvider, FB_PetBase>
	{
	}
}
