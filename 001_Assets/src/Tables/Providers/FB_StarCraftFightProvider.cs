/*
 * An empty subclass naming FBProvider for FB_StarCraftFight, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_StarCraftFightProvider : FBProvider<FB_StarCraftFightProvider, FB_StarCraftFight>
	{
	}
}
