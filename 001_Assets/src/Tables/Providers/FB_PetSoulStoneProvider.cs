/*
 * An empty subclass naming FBProvider for FB_PetSoulStone, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_PetSoulStoneProvider : FBProvider<FB_PetSoulStoneProvider, FB_PetSoulStone>
	{
	}
}
