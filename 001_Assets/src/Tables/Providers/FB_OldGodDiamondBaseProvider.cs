/*
 * Closes FBProvider over this class and FB_OldGodDiamondBase; it adds no members of its own.
 */
namespace Shark
{
	public class FB_OldGodDiamondBaseProvider : FBProvider<FB_OldGodDiamondBaseProvider, FB_OldGodDiamondBase>
	{
	}
}
