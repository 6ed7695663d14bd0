/*
 * An empty subclass naming FBProvider for FB_MissionLootItem, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_MissionLootItemProvider : FBProvider<FB_MissionLootItemProvider, FB_MissionLootItem>
	{
	}
}
