/*
 * Subclasses FBProvider with itself and FB_WarPetItemDecompose as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetItemDecomposeProvider : FBProvider<FB_WarPetItemDecomposeProvider, FB_WarPetItemDecompose>
	{
	}
}
