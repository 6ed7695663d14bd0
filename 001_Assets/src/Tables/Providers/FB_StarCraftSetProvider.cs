/*
 * Closes FBProvider over this class and FB_StarCraftSet; it adds no members of its own.
 */
namespace Shark
{
	public class FB_StarCraftSetProvider : FBProvider<FB_StarCraftSetProvider, FB_StarCraftSet>
	{
	}
}
